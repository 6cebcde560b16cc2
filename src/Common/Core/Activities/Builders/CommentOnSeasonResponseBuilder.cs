/*
 * Builds the response for a comment on a season of a series. It loads the series and the
 * commentator, picks the season by id from the series, finds the comment in that season by id, and
 * returns reduced series, season and user views together with the comment.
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
	public class CommentOnSeasonResponseBuilder
		: ActivityResponseBuilder
	{
		public CommentOnSeasonResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders)
			: base(logger, activity, loaders)
		{
		}

		#region ActivityResponseBuilder members

		public override ActivityResponse CreateActivityResponse()
		{
			CheckArgumentNullException();

			var localActivity = ActivityData as CommentOnSeasonData;
			if (localActivity == null)
			{
				throw new InvalidCastException("ActivityData");
			}

			var seriesLoader = GetSeriesLoader();
			var userLoader = GetUserLoader();

			// Missing series or commentator throw, because without them no response can be formed.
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

			// A series with no Seasons list is handled like an unknown season id and throws.
			var season = series.Seasons?.FirstOrDefault(a => a.Id == localActivity.SeasonId);
			if (season == null)
			{
				throw new Exception(string.Format("season {0} for series {1} does longer exist", localActivity.SeasonId, localActivity.SeriesId));
			}

			// Comments is null-checked too, so a season without a comment list is treated like a
			// deleted comment: it is logged and answered with null.
			var comment = season.Comments?.FirstOrDefault(a => a.Id == localActivity.CommentId);
			if (comment != null)
			{
				return new CommentOnSeasonResponse(ActivityResponseFactory.Create(localActivity))
				{
					Series = SeriesDataReducer.GetSeries(series),
					Season = SeasonDataReducer.GetSeason(season),
					Commentator = UserDataReducer.GetUser(commentator),
					Comment = comment
				};
			}
			
			// Reached only when the comment was not found.
			Logger.Error(string.Format("activity with {0} related comment does longer exist", localActivity.CommentId));
			return null;
		}
		#endregion
	}
}
