/*
 * Builds the response for a like on a category note attached to one episode of a series. The
 * series and both users come from the bulk loaders. The code then walks from series to season to
 * episode by id and searches that episode's LocalCritics for the note. Each missing level throws
 * with the ids reached so far, whereas a missing like only logs and returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Common.Datas.CollectionFactories.Activities;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Factories;
using Common.SharedObject.Conversations;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class LikeOnEpisodeCategoryNoteResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnEpisodeCategoryNoteResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {

        }

        public override ActivityResponse CreateActivityResponse()
        {
            LikeOnEpisodeCategoryNoteData localActivity;
            if ((localActivity = ActivityData as LikeOnEpisodeCategoryNoteData) == null)
            {
                throw new InvalidCastException("ActivityData");
            }

            var seriesLoader = GetSeriesLoader();
            var userLoader = GetUserLoader();

            // The series is the only media entity loaded; season and episode are taken from inside
            // it rather than from loaders of their own.
            var series = seriesLoader.GetEntityItem(localActivity.SeriesId) as SharedObject.ESeries.Series;
            if (series == null)
            {
                throw new Exception($"series with {localActivity.SeriesId} does longer exist");
            }
            var categoryNoter = userLoader.GetEntityItem(localActivity.CategoryNoterId) as UserConversations;
            if (categoryNoter == null)
            {
                throw new Exception($"user with {localActivity.CategoryNoterId} does longer exist");
            }
            var liker = userLoader.GetEntityItem(localActivity.LikerId) as UserConversations;
            if (liker == null)
            {
                throw new Exception($"user with {localActivity.LikerId} does longer exist");
            }
            // The null-conditional operator makes a series with no Seasons collection end in the
            // same season-not-found exception as an unknown SeasonId.
            var season = series.Seasons?.FirstOrDefault(a => a.Id == localActivity.SeasonId);
            if (season == null)
            {
                throw new Exception($"season with {localActivity.SeasonId} id's of series {series.Id} does longer exist");
            }
            // Likewise, a season without an Episodes collection falls through to the
            // episode-not-found exception.
            var episode = season.Episodes?.FirstOrDefault(a => a.Id == localActivity.EpisodeId);
            if (episode == null)
            {
                throw new Exception($"episode with {localActivity.EpisodeId} id's of season {season.Id} of series {series.Id} does longer exist");
            }
            // The finder is resolved per call and looks up CategoryNoteId among the episode's
            // LocalCritics only.
            var categoryNote = Container.Resolve<IEvaluatedRoleFinder>().Find(episode.LocalCritics, localActivity.CategoryNoteId);
            if (categoryNote == null)
            {
                throw new Exception($"activity with {localActivity.CategoryNoteId} exist but related categoryNote does longer exist");
            }
            // The like is found by LikerId. The successful case returns inside the if, so reaching
            // the lines after it means no such like exists.
            var like = categoryNote.Likes.FirstOrDefault(a => a.Liker == localActivity.LikerId);
            if (like != null)
            {
                // Series, season and episode are reduced for the response; the episode is rebuilt
                // with the note author's global note, using the activity's series and season ids.
                return new LikeOnEpisodeCategoryNoteResponse(ActivityResponseFactory.Create(localActivity))
                {
                    Liker = UserDataReducer.GetUser(liker),
                    Series = SeriesDataReducer.GetSeries(series),
                    Season = SeasonDataReducer.GetSeason(season),
                    Episode = EpisodeWithGlobalNoteBuilder.Build(localActivity.SeriesId, localActivity.SeasonId, episode, categoryNoter),
                    CategoryNoter = UserDataReducer.GetUser(categoryNoter),
                    Like = like,
                    CategoryNote = Container.Resolve<IEvaluatedFilmWithImageFactory>().Create(categoryNote)
                };
            }
            Logger.Error($"activity with {localActivity.LikeId} exist but related like does longer exist");
            return null;
        }
    }
}
