/*
 * Declares removal of a like activity by item id and liker id, and an enumeration of likeable
 * target kinds.
 */
namespace Common.Updaters.Activities
{
    public interface ILikeOnItemActivityUpdater
    {
        void Remove(string itemId, string  likerId);
    }
    public enum LikeOnEnityActivityType
    {
        Movies,
        News,
        Series,
        Season,
        Episode
    }
}
