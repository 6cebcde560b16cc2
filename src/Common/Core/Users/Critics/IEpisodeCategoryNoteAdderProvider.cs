/*
 * Contract returning the liked item for one EvaluateElementType within a liked episode.
 */
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Critics
{
    public interface IEpisodeCategoryNoteAdderProvider {
        FilmItemLiked GetItem(EpisodeLiked episode, EvaluateElementType type);
    }
}
