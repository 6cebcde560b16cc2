/*
 * Looks up an actor of one fixed cinema by link. A null cinema is rejected in the constructor.
 */
using System;
using System.Linq;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
    public class MoviePersonFinder : IMoviePersonFinder
    {
        private readonly Cinema _movie;

        public MoviePersonFinder(Cinema movie)
        {
            if (movie == null)
                throw new ArgumentNullException("movie");

            _movie = movie;
        }

        public Actor FindActor(string link)
        {
            // Returns the first non-null actor whose link matches exactly, or null when there are
            // no actors or no match.
            return _movie.Actors?.FirstOrDefault(a => a != null && a.Link == link);
        }
    }
}
