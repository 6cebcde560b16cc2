/*
 * Builds the response for a comment on a user's category note about a TV episode. It loads the
 * series and both users, then walks series, season and episode by id. It finds the category note
 * in the episode's LocalCritics and the comment within that note, then fills the response with
 * reduced series, season and user views and an episode view tied to the note author.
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
using Unity;

namespace Common.Core.Activities.Builders
{
	public class CommentOnEpisodeCategoryNoteResponseBuilder
		: ActivityResponseBuilder
	{
		public CommentOnEpisodeCategoryNoteResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
		{
		}

		#region ActivityResponseBuilder members

		public override ActivityResponse CreateActivityResponse()
		{
			// A null ActivityData also fails this cast, so it surfaces here as
			// InvalidCastException.
			var localActivity = ActivityData as CommentOnEpisodeCategoryNoteData;
			if (localActivity == null)
			{
				throw new InvalidCastException("ActivityData");
			}

			var seriesLoader = GetSeriesLoader();
			var userLoader = GetUserLoader();

			var series = seriesLoader.GetEntityItem(localActivity.SeriesId) as Series;
			if (series == null)
			{
				throw new Exception(string.Format("series with {0} does longer exist", localActivity.SeriesId));
			}

            var categoryNoter = userLoader.GetEntityItem(localActivity.CategoryNoterId) as UserConversations;
            if (categoryNoter == null)
            {
                throw new Exception(string.Format("user with {0} does longer exist", localActivity.CategoryNoterId));
            }

            var commentator = userLoader.GetEntityItem(localActivity.CommentatorId) as UserConversations;
            if (commentator == null)
            {
                throw new Exception(string.Format("user with {0} does longer exist", localActivity.CommentatorId));
            }

            // Because of the null-conditional, a series with no Seasons list falls through to the
            // same "season missing" exception as an unknown season id; the episode lookup below
            // behaves the same way for a season with no Episodes.
            var season = series.Seasons?.FirstOrDefault(a => a.Id == localActivity.SeasonId);
			if (season == null)
			{
				throw new Exception(string.Format("season with {0} id's of series {1} does longer exist", localActivity.SeasonId, series.Id));
			}

			var episode = season.Episodes?.FirstOrDefault(a => a.Id == localActivity.EpisodeId);
			if (episode == null)
			{
				throw new Exception(string.Format("episode with {0} id's of season {1} of series {2} does longer exist", localActivity.EpisodeId, season.Id, series.Id));
			}

			// The category note is searched only in the episode's own LocalCritics, so a note id
			// that belongs to another episode is not found and throws.
			var evaluated = Container.Resolve<IEvaluatedRoleFinder>().Find(episode.LocalCritics, localActivity.CategoryNoteId);
			if (evaluated == null)
			{
				throw new Exception(string.Format("activity with {0} exist but related categoryNote does longer exist", localActivity.CategoryNoteId));
			}

			// A missing comment is the one soft failure: it is logged and the method returns null
			// instead of throwing.
			var comment = evaluated.Comments.FirstOrDefault(a => a.Id == localActivity.CommentId);
			if (comment == null)
			{
				Logger.Error(string.Format("activity with {0} exist but related comment does longer exist", localActivity.CommentId));
				return null;
			}

			return new CommentEpisodeCategoryNoteResponse(ActivityResponseFactory.Create(localActivity))
			{
				Commentator = UserDataReducer.GetUser(commentator),
                Series = SeriesDataReducer.GetSeries(series),
                Season = SeasonDataReducer.GetSeason(season),
                Episode = EpisodeWithGlobalNoteBuilder.Build(localActivity.SeriesId, localActivity.SeasonId, episode, categoryNoter),
                Comment = comment,
				CategoryNote = Container.Resolve<IEvaluatedFilmWithImageFactory>().Create(evaluated),
                CategoryNoter = UserDataReducer.GetUser(categoryNoter)
            };
		}

		#endregion
	}
}
