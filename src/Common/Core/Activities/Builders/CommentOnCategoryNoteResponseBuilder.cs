/*
 * Builds the response for a comment posted on a user's category note about a movie. It resolves
 * the movie and both users from the bulk loaders, then finds the category note among the movie's
 * LocalCritics, then the comment inside that note. Finally it assembles the response from the base
 * class's reducers and factories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Factories;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders
{
	public class CommentOnCategoryNoteResponseBuilder
		: ActivityResponseBuilder
	{
		public CommentOnCategoryNoteResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders)
			: base(logger, activity, loaders)
		{
		}

		#region ActivityResponseBuilder members

		public override ActivityResponse CreateActivityResponse()
		{
			CheckArgumentNullException();

			var localActivity = ActivityData as CommentOnCategoryNoteData;
			if (localActivity == null)
			{
				throw new InvalidCastException("ActivityData");
			}


			var movieLoader = GetMovieLoader();
			var userLoader = GetUserLoader();

			// A missing movie, commentator, note author or category note aborts with an exception;
			// only a missing comment is treated softly further down.
			var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
			if (movie == null)
			{
				throw new Exception(string.Format("movie with {0} does longer exist", localActivity.MovieId));
			}

			var commentator = userLoader.GetEntityItem(localActivity.CommentatorId) as UserConversations;
			if (commentator == null)
			{
				throw new Exception(string.Format("user with {0} does longer exist", localActivity.CommentatorId));
			}

			var categoryNoter = userLoader.GetEntityItem(localActivity.CategoryNoterId) as UserConversations;
			if (categoryNoter == null)
			{
				throw new Exception(string.Format("user with {0} does longer exist", localActivity.CategoryNoterId));
			}

			// The finder is resolved from the container on each call instead of being held in a
			// base-class field.
			var evaluated = Container.Resolve<IEvaluatedRoleFinder>().Find(movie.LocalCritics, localActivity.CategoryNoteId);
			if (evaluated == null)
			{
				throw new Exception(string.Format("activity with {0} exist but related categoryNote does longer exist", localActivity.CategoryNoteId));
			}

			var comment = evaluated.Comments.FirstOrDefault(a => a.Id == localActivity.CommentId);
			// A deleted comment is logged and yields null instead of a response, so the result of
			// this method can be null.
			if (comment == null)
			{
				Logger.Error(string.Format("activity with {0} exist but related comment does longer exist", localActivity.CommentId));
				return null;
			}

			return new CommentOnCategoryNoteResponse(ActivityResponseFactory.Create(localActivity))
			{
				Commentator = UserDataReducer.GetUser(commentator),
				Movie = MovieWithUserGlobalNoteBuilder.Create(movie, categoryNoter),
				Comment = comment,
				CategoryNote = Container.Resolve<IEvaluatedFilmWithImageFactory>().Create(evaluated),
				CategoryNoter = UserDataReducer.GetUser(categoryNoter)
			};
		}
		#endregion
	}
}
