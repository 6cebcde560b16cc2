/*
 * Builds a CriticOnMovieResponse from a CriticOnMovieData activity. The movie and the critic's
 * author come from the base builder's bulk loaders, and the critic itself is matched by id in the
 * movie's Critics list. A missing movie or user throws, while a missing critic is logged and gives
 * null.
 */
using System;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Core.Activities.Models.Critics;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders.Critics
{
    public class CriticOnMovieResponseBuilder : ActivityResponseBuilder
    {
        public CriticOnMovieResponseBuilder(ILogger logger, ActivityData activity, System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = ActivityData as CriticOnMovieData;
            if (localActivity == null)
            {
                throw new InvalidCastException(nameof(ActivityData));
            }

            var moviesLoader = GetMovieLoader();
            var usersLoader = GetUserLoader();

            var localMovie = moviesLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (localMovie == null)
            {
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            }

            // The user is looked up by the activity's UserCritic id, which identifies the author
            // of the critic.
            var userCritic = usersLoader.GetEntityItem(localActivity.UserCritic) as UserConversations;
            if (userCritic == null)
            {
                throw new Exception($"user with {localActivity.UserCritic} does longer exist");
            }



            // With the null-conditional Find, the result is null both when Critics is null and
            // when no critic has the CriticId, and both cases reach the logged null return below.
            EvaluatedItem critic = localMovie.Critics?.Find(a => a.Id == localActivity.CriticId);
            if (critic != null)
            {
                // Photos are drawn through IPhotosRandomProvider from the movie's photos with a
                // requested count of 3.
                return new CriticOnMovieResponse(ActivityResponseFactory.Create(localActivity))
                {
                    Movie = MovieDataReducer.GetMovie(localMovie), 
                    CriticUser = UserDataReducer.GetUser(userCritic),
                    Photos = Container.Resolve<IPhotosRandomProvider>().GetPhotos(localMovie.Photos, 3),
                    Critic = critic
                };
            }

            Logger.Error($"activity with {localActivity.CriticId} related critic does longer exist");
            return null;
        }
    }
}
