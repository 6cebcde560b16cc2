/*
 * Creates FilmItemLiked entries bare, with only an evaluation type, or with degree, pattern and
 * type.
 */
namespace Common.SharedObject.Conversations
{
    public interface IFilmItemLikedFactory
    {
        FilmItemLiked Create();

        FilmItemLiked Create(EvaluateElementType type);

        FilmItemLiked Create(double degree, string pattern, EvaluateElementType type);
    }
}
