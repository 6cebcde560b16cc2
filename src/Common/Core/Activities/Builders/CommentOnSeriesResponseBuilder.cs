/*
 * Builds the response for an activity that records a comment made directly on a series. The series
 * and commentator are fetched by id through the loaders supplied to the base class, and the
 * comment is looked up by id in the series' own comment list. A missing series or user throws. A
 * missing comment is logged and yields null. Series and commentator pass through their reducers,
 * while the comment is attached as found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Factories;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using NLog;

namespace Common.Core.Activities.Builders
{
	public class CommentOnSeriesResponseBuilder
		: ActivityResponseBuilder
	{
		public CommentOnSeriesResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders)
			: base(logger, activity, loaders)
		{
		}

		#region ActivityResponseBuilder members

		public override ActivityResponse CreateActivityResponse()
		{
			CheckArgumentNullException();

			// The as-cast turns any other activity type into an InvalidCastException before any
			// loader is used.
			var localActivity = ActivityData as CommentOnSeriesData;
			if (localActivity == null)
			{
				throw new InvalidCastException("ActivityData");
			}

			var seriesLoader = GetSeriesLoader();
			var userLoader = GetUserLoader();

			var series = seriesLoader.GetEntityItem(localActivity.SeriesId) as Series;
			if (series == null)
			{
				throw new Exception(string.Format("series {0} does longer exist", localActivity.SeriesId));
			}

			var commentator = userLoader.GetEntityItem(localActivity.CommentatorId) as UserConversations;
			if (commentator == null)
			{
				throw new Exception(string.Format("user with {0} does longer exist", localActivity.CommentatorId));
			}

			var comment = series.Comments.FirstOrDefault(a => a.Id == localActivity.CommentId);
			if (comment != null)
			{
				return new CommentOnSeriesResponse(ActivityResponseFactory.Create(localActivity))
				{
					Series = SeriesDataReducer.GetSeries(series),
					Commentator = UserDataReducer.GetUser(commentator),
					Comment = comment
				};
			}
			

			// Reached only when no comment matches CommentId, so the caller receives null rather
			// than an exception.
			Logger.Error(string.Format("activity with {0} related comment does longer exist", localActivity.CommentId));
			return null;
		}

		#endregion
	}
}
