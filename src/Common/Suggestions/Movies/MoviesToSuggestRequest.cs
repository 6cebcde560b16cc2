/*
 * Immutable request pairing a movie repository with the user to suggest for; both are set once in
 * the constructor and are read-only afterwards.
 */
using Common.SharedObject.Conversations;

namespace Common.Suggestions.Movies
{
    public class MoviesToSuggestRequest
    {
        public MoviesToSuggestRequest(IMoviesRepository movies, IUserSuggestable user)
        {
            InputMovies = movies;
            User = user;
        }

        public IMoviesRepository InputMovies { get;}
        public IUserSuggestable User { get;}
    }
}
