/*
 * Declares film and role adders that both attach an ElementBaseLiked child to an IFilmNotable
 * parent with identical signatures.
 */
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public interface IFilmLikedItemAdder
    {
        void Build(IFilmNotable parent, ElementBaseLiked child);
    }
    public interface IRoleLikedItemAdder
    {
        void Build(IFilmNotable parent, ElementBaseLiked child);
    }
    
}
