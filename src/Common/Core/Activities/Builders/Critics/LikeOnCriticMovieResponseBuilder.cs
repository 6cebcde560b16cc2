/*
 * Builds the response for a like on a movie critic, mirroring the episode like builder with a flat
 * lookup. ActivityData is cast to LikeOnCriticMovieData, the movie comes from the movie loader and
 * both users from the user loader, and then the critic is found in movie.Critics by id and the
 * like in its Likes by liker. A missing movie, user or critic throws, while a missing like is
 * logged and yields null. Photos come from the movie's own photo list.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Core.Activities.Models.Critics;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Cinemas;
using Common.SharedObject.ESeries;
using Common.SharedObject.Conversations;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders.Critics
{
    public class LikeOnCriticMovieResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnCriticMovieResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = ActivityData as LikeOnCriticMovieData;
            if (localActivity == null) throw new System.InvalidCastException(nameof(ActivityData));

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();

            // The loaded item must be a Cinema, and any other type is treated like a missing
            // movie.
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (movie == null)
            {
                throw new System.Exception($"movie with {localActivity.MovieId} does longer exist");
            }

            var liker = userLoader.GetEntityItem(localActivity.Liker) as UserConversations;
            if (liker == null)
            {
                throw new System.Exception($"user with {localActivity.Liker} does longer exist");
            }

            var userCritic = userLoader.GetEntityItem(localActivity.UserCritic) as UserConversations;
            if (userCritic == null)
            {
                throw new System.Exception($"user with {localActivity.UserCritic} does longer exist");
            }

            // Get true reference of critic from new activity
            var critic = movie.Critics?.Find(a => a.Id == localActivity.CriticId);
            if (critic == null)
            {
                throw new System.Exception($"critic with {localActivity.CriticId} doesn't exist");
            }

            // Get true reference of like from new critic
            var like = critic.Likes.FirstOrDefault(a => a.Liker == localActivity.Liker);
            // Only the first like from this liker is used. Finding none is logged and gives null
            // rather than throwing, so callers must skip null responses.
            if (like == null)
            {
                Logger.Error($"activity with {localActivity.Liker} but related like does longer exist");
                return null;
            }

            // The movie and both users are reduced, while the critic and like are the instances
            // found above.
            return new LikeOnCriticMovieResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                Critic = critic,
                Liker = UserDataReducer.GetUser(liker),
                Like = like,
                CriticUser = UserDataReducer.GetUser(userCritic),
                Photos = Container.Resolve<IPhotosRandomProvider>().GetPhotos(movie.Photos, 3),
            };
        }
    }
}
