/*
 * Finds an Actor by its link.
 */
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
    public interface IMoviePersonFinder
    {
        Actor FindActor(string link);
    }
}
