/*
 * Turns a stored note-on-episode-category activity into a response. It loads the series and the
 * noting user through the bulk loaders, walks series to season to episode by id, finds the critic
 * entry matching the note id, and then assembles the reduced series, season and episode, the
 * critic item with its image, and the reduced user. Any missing link throws, so one stale
 * reference aborts the whole response instead of yielding a partial one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Factories;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Core.Activities.Builders
{
    public class NoteOnEpisodeCategoryResponseBuilder : ActivityResponseBuilder
    {
        public NoteOnEpisodeCategoryResponseBuilder(NLog.ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            // A wrong activity subtype is reported as an InvalidCastException rather than failing
            // later with a null reference.
            var localActivity = ActivityData as NoteOnEpisodeCategoryData;
            if (localActivity == null)
                throw new InvalidCastException("ActivityData");

            var seriesLoader = GetSeriesLoader();
            var userLoader = GetUserLoader();

            // An item of another type becomes null through the 'as' cast and is reported the same
            // way as a missing series.
            var series = seriesLoader.GetEntityItem(localActivity.SeriesId) as SharedObject.ESeries.Series;
            if (series == null)
                throw new Exception($@"series with {localActivity.SeriesId} does longer exist");

            var categoryNoter = userLoader.GetEntityItem(localActivity.CategoryNoterId) as UserConversations;
            if (categoryNoter == null)
                throw new Exception($@"user with {localActivity.CategoryNoterId} does longer exist");

            // Seasons or Episodes may be null. The null-conditional turns that case into the same
            // missing-season or missing-episode error instead of a NullReferenceException.
            var season = series.Seasons?.FirstOrDefault(a => a.Id == localActivity.SeasonId);
            if (season == null)
                throw new Exception($@"season with {localActivity.SeasonId} id's of series {series.Id} does longer exist");

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == localActivity.EpisodeId);
            if (episode == null)
                throw new Exception($@"episode with {localActivity.EpisodeId} id's of season {season.Id} of series {series.Id} does longer exist");

            // The note is looked up among the episode's local critics by its category note id, not
            // among the actors as in the role builders.
            var filmItem = Container.Resolve<IEvaluatedRoleFinder>().Find(episode.LocalCritics, localActivity.CategoryNoteId);
            if (filmItem == null)
                throw new Exception($@"activity with {localActivity.CategoryNoteId} exist but related categoryNote does longer exist");

            // The noting user is passed to the episode builder as well as being reduced on its own
            // for the CategoryNoter field.
            return new NoteOnEpisodeCategoryNoteResponse(ActivityResponseFactory.Create(localActivity))
            {
                Series = SeriesDataReducer.GetSeries(series),
                Season = SeasonDataReducer.GetSeason(season),
                Episode = EpisodeWithGlobalNoteBuilder.Build(localActivity.SeriesId, localActivity.SeasonId, episode, categoryNoter),
                CategoryNote = Container.Resolve<IEvaluatedFilmWithImageFactory>().Create(filmItem),
                CategoryNoter = UserDataReducer.GetUser(categoryNoter)
            };
        }
    }
}
