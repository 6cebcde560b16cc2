/*
 * Applies a like or unlike to a movie on both sides: the user's liked-movie entry and the movie
 * itself are each updated and saved. A like activity for the user is then added or removed. Like
 * and Dislike share one path that differs only in the tolike flag, and every dependency is
 * resolved from the inherited Container on each call.
 */
using Common.Exceptions;
using Common.Factories;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.Updaters.Activities;
using Common.Updaters.Likers;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;

namespace Common.Updaters.Movies
{
    public class MovieLiker : ItemLiker, IEntityLiker
    {
        public void Like(string identifier, string entityId)
        {
            Action(identifier, entityId, true);
        }

        public void Dislike(string identifier, string entityId)
        {
            Action(identifier, entityId, false);
        }

        private void Action(string identifier, string entityId, bool tolike)
        {
            // The movie is checked before the user, so when both are missing the error names the
            // movie.
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
            {
                throw new System.Exception(string.Format("movie with {0} does longer exist", entityId));
            }
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(identifier);
            if (user == null)
            {
                throw new System.Exception(string.Format("user with {0} does longer exist", identifier));
            }
            // The provider is resolved with this user passed along, and GetMovie(movie) returns
            // the user-side object that receives the same BuildLike call as the movie below. The
            // user is saved before the movie, and the saves are separate calls, so a later failure
            // leaves the earlier saves in place.
            var movieLiked = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);
            var elementLikeBuilder = Container.Resolve<IElementLikeBuilder>();
            elementLikeBuilder.BuildLike(movieLiked, identifier, tolike);
            Container.Resolve<IUserUpdater>().UpdateUser(user);
            elementLikeBuilder.BuildLike(movie, identifier, tolike);

            Container.Resolve<IMovieUpdater>().Update(movie);
            if (tolike)
            {
                Container.Resolve<ILikeOnEntityActivityUpdater>(LikeOnEnityActivityType.Movies.ToString(), GetUserParameter(user)).Add(entityId, identifier);
            }
            else
            {
                Container.Resolve<ILikeOnEntityActivityUpdater>(LikeOnEnityActivityType.Movies.ToString(), GetUserParameter(user)).Remove(entityId, identifier);
            }
        }
    }
}
