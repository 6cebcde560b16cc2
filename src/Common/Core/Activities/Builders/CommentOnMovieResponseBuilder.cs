/*
 * Builds the response for a comment posted directly on a movie. It loads the movie and the
 * commentator, finds the comment in the movie's Comments by id, and returns the reduced movie, the
 * reduced user and the comment object itself.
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

namespace Common.Core.Activities.Builders
{
	public class CommentOnMovieResponseBuilder
		: ActivityResponseBuilder
	{
		public CommentOnMovieResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders)
			: base(logger, activity, loaders)
		{
		}

		#region activityResponseBuilder members

		public override ActivityResponse CreateActivityResponse()
		{
			CheckArgumentNullException();

			var localActivity = ActivityData as CommentOnMovieData;
			if (localActivity == null)
			{
				throw new InvalidCastException("ActivityData");
			}

			var movieLoader = GetMovieLoader();
			var userLoader = GetUserLoader();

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

			// Comments is used without a null-conditional, so it has to be non-null here; a
			// comment id that is not found is logged and gives a null result.
			var comment = movie.Comments.FirstOrDefault(a => a.Id == localActivity.CommentId);
			if (comment == null)
			{
				Logger.Error(string.Format("activity with {0} related comment does longer exist", localActivity.CommentId));
				return null;
			}

			return new CommentOnMovieResponse(ActivityResponseFactory.Create(localActivity))
			{
				Movie = MovieDataReducer.GetMovie(movie),
				Commentator = UserDataReducer.GetUser(commentator),
				Comment = comment
			};
		}

		#endregion
	}
}
