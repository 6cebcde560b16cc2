/*
 * Names four finder kinds that pair identifier or user lookup with movie items or role likes.
 */
namespace Common.SharedObject.Conversations
{
    public enum ItemLikedFinderType
    {
        IdentifierMovieItem,
        UserMovieItem,
        IdentifierRoleLiked,
        UserRoleLiked
    }
}
