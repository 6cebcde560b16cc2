/*
 * Records or withdraws a user's like on a critic of a movie, on both the user's record and the
 * movie. Like loads the movie and the user, throwing if either is missing, and applies the like to
 * the user's entry for that critic, then to the movie's own critic. It saves the user, then the
 * movie, and last adds or removes the liker's activity entry.
 */
using System;
using System.Linq;
using Common.Providers.Movies;
using Common.Providers.Users;
using Unity;

namespace Common.Core.Users.Critics.Likes
{
    public class MovieCriticLiker : CriticLiker, IFilmCriticLiker
    {
        public void Like(string ownerCritic, string filmId, Guid criticId, string likerId, bool toLike)
        {
            #region movie

            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(filmId);
            if (movie == null)
                throw new Exception($"movie with {filmId} does longer exist");

            #endregion

            #region user

            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(likerId);
            if (user == null)
                throw new Exception($"user with {likerId} does longer exist");

            #endregion

            #region movieLiked

            // GetUserParameter injects the liker into the provider's constructor parameter named
            // user, so the returned entry belongs to that user.
            var movieLiked = Container.Resolve<Factories.IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);

            #endregion

            #region critic

            var critic = Container.Resolve<ICriticAdderProvider>().GetCritic(movieLiked, criticId);

            #endregion

            #region likeMovieCritic

            var builder = Container.Resolve<Updaters.Notes.IElementLikeBuilder>();
            builder.BuildLike(critic, likerId, toLike);

            #endregion

            // A null Critics list is treated like a missing critic; this throws after the
            // user-side like is applied but before either updater runs.
            var movieCritic = movie.Critics?.FirstOrDefault(a => a.Id == criticId);
            if (movieCritic == null)
                throw new Exception($"critic {criticId} for movie {movie.Id} does longer exist");

            #region updateUser

            Container.Resolve<Updaters.Users.IUserUpdater>().UpdateUser(user);

            #endregion

            #region likeMovieCritic

            builder.BuildLike(movieCritic, likerId, toLike);

            #endregion

            #region updateMovie

            Container.Resolve<Updaters.Movies.IMovieUpdater>().Update(movie);

            #endregion

            #region update critic on movie  likes activity
            // The activity type argument tells this film activity updater, also used for series,
            // that the critic belongs to a movie.
            if(toLike)
                Container.Resolve<Updaters.Activities.Critics.ILikeOnCritricFilmActivityUpdater>(
                    GetUserParameter(user)).Add(ownerCritic, filmId, criticId, likerId, Updaters.Activities.Critics.ICriticOnEnityType.LikeOnCriticMovie);
            else
                Container.Resolve<Updaters.Activities.Critics.ILikeOnCritricFilmActivityUpdater>(
                    GetUserParameter(user)).Remove(criticId, likerId);
            #endregion
        }
    }
}
