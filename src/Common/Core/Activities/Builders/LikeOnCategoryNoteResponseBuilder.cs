/*
 * Builds the response for a like on a category note of a movie. The movie and both users, the
 * liker and the author of the note, come from the bulk loaders passed to the constructor. The note
 * is then found among the movie's LocalCritics, and the like among that note's likes. A missing
 * movie, user or note throws; a missing like is logged and yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Common.Datas.CollectionFactories.Activities;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Factories;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class LikeOnCategoryNoteResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnCategoryNoteResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {

        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();
            LikeOnCategoryNoteData localActivity;
            if ((localActivity = ActivityData as LikeOnCategoryNoteData) == null)
            {
                throw new InvalidCastException("ActivityData");
            }

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();

            // The as-casts turn an entry of an unexpected type into null, so it fails the same way
            // as a missing entry.
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (movie == null)
            {
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            }
            var liker = userLoader.GetEntityItem(localActivity.LikerId) as UserConversations;
            if (liker == null)
            {
                throw new Exception($"user with {localActivity.LikerId} does longer exist");
            }
            var categoryNoter = userLoader.GetEntityItem(localActivity.CategoryNoterId) as UserConversations;
            if (categoryNoter == null)
            {
                throw new Exception($"user with {localActivity.CategoryNoterId} does longer exist");
            }
            // IEvaluatedRoleFinder is resolved from the container on each call and searches the
            // movie's LocalCritics for CategoryNoteId.
            var categoryNote = Container.Resolve<IEvaluatedRoleFinder>().Find(movie.LocalCritics, localActivity.CategoryNoteId);
            if (categoryNote == null)
            {
                throw new Exception($"activity with {localActivity.CategoryNoteId} exist but related categoryNote does longer exist");
            }
            // The like is matched on LikerId, not on LikeId, so the first like that user left on
            // the note is taken; LikeId appears only in the log message.
            var like = categoryNote.Likes.FirstOrDefault(a => a.Liker == localActivity.LikerId);
            if (like == null)
            {
                Logger.Error($"activity with {localActivity.LikeId} exist but related comment does longer exist");
                return null;
            }
            // The movie is combined with the note author's own global note, and the category note
            // is converted by the image factory rather than returned as stored.
            return new LikeOnCategoryNoteResponse(ActivityResponseFactory.Create(localActivity))
            {
                Liker = UserDataReducer.GetUser(liker),
                Movie = MovieWithUserGlobalNoteBuilder.Create(movie, categoryNoter),
                Like = like,
                CategoryNote = Container.Resolve<IEvaluatedFilmWithImageFactory>().Create(categoryNote),
                CategoryNoter = UserDataReducer.GetUser(categoryNoter)
            };
        }
    }
}
