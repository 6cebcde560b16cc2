/*
 * Builds the response for a note-on-movie-category activity. It loads the movie and the noting
 * user through the bulk loaders and finds the critic entry for the note id among the movie's local
 * critics. It then combines the movie with the user's global note, the critic item with its image,
 * and the reduced user. There is no season or episode walk, and each missing piece throws.
 */
using System;
using System.Collections.Generic;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Factories;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Core.Activities.Builders
{
    public class NoteOnMovieCategoryResponseBuilder : ActivityResponseBuilder
    {
        public NoteOnMovieCategoryResponseBuilder(NLog.ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = ActivityData as NoteOnMovieCategoryData;
            if (localActivity == null)
                throw new InvalidCastException("ActivityData");

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();

            // A loaded item that is not a Cinema becomes null through the 'as' cast and is
            // reported as a missing movie.
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (movie == null)
                throw new Exception($@"movie with {localActivity.MovieId} does longer exist");

            var categoryNoter = userLoader.GetEntityItem(localActivity.CategoryNoterId) as UserConversations;
            if (categoryNoter == null)
                throw new Exception($@"user with {localActivity.CategoryNoterId} does longer exist");

            // The same finder used for roles searches the local critics here, keyed by the
            // category note id.
            var filmItem = Container.Resolve<IEvaluatedRoleFinder>().Find(movie.LocalCritics, localActivity.CategoryNoteId);
            if (filmItem == null)
                throw new Exception($@"activity with {localActivity.CategoryNoteId} exist but related categoryNote does longer exist");

            return new NoteOnMovieCategoryResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieWithUserGlobalNoteBuilder.Create(movie, categoryNoter),
                CategoryNote = Container.Resolve<IEvaluatedFilmWithImageFactory>().Create(filmItem),
                CategoryNoter = UserDataReducer.GetUser(categoryNoter)
            };
        }
    }
}
