/*
 * Records a user's critic of one episode. It checks the noter and series id, loads the series,
 * then finds the season and episode by id. It loads the user and gets or creates the nested liked
 * entries for series, season and episode, so the critic attaches to the episode entry stored on
 * the user. The user-side critic is built first because its Id feeds both the critic stored on the
 * episode and the activity record. The user is saved before the series.
 */
using System;
using System.Linq;
using Common.Exceptions;
using Common.Factories;
using Common.Providers._Series;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Common.Updaters._Series;
using Common.Updaters.Activities.Critics;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Critics
{
    public class EpisodeCriticHandler : NoteCriticHandler, IEpisodeCriticHandler
    {
        private readonly ISeriesProvider _seriesProvider;
        private readonly ISeriesUpdater _seriesUpdater;
        private readonly ISeriesLikedFactory _seriesLikedFactory;
        private readonly ISeasonLikedFactory _seasonLikedFactory;
        private readonly IEpisodeLikedFactory _episodeLikedFactory;

        public EpisodeCriticHandler()
        {
            // Dependencies come from the inherited Container at construction, so their
            // registrations must exist before the handler is created.
            _seriesProvider = Container.Resolve<ISeriesProvider>();
            _seriesUpdater = Container.Resolve<ISeriesUpdater>();
            _seriesLikedFactory = Container.Resolve<ISeriesLikedFactory>();
            _seasonLikedFactory = Container.Resolve<ISeasonLikedFactory>();
            _episodeLikedFactory = Container.Resolve<IEpisodeLikedFactory>();
        }

        public EvaluatedItem CriticFilm(string noter, string filmId, string seasonId, string episodeId, Guid? criticId, double value, string comment)
        {
            if(noter.IsNullOrEmpty())
                throw new ArgumentNullException("noter");

            if (filmId.IsNullOrEmpty())
                throw new ArgumentNullException("filmId");

            var series = _seriesProvider.GetSeriesId(filmId);

            if (series == null)
                throw new SeriesNotExistExeption(filmId);

            if (series.Seasons == null)
                throw new ArgumentNullException("Seasons");

            var season = series.Seasons.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
                throw new Exception($"season with {seasonId} doesn't exist");

            // A season whose Episodes list is null gives null here and is reported the same way as
            // an unknown episode id.
            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
                throw new Exception($"season with {episodeId} doesn't exist");

            var user = UserProvider.GetUserByIdentifier(noter);

            if (user == null)
                throw new UserNotExistException(noter);

            // A user with no liked series gets an empty collection, so that user's first critic
            // creates the whole chain of liked entries.
            if (user.Series == null)
                user.Series = new SeriesLikedEntities();

            var seriesLiked = user.Series.Elements.FirstOrDefault(a => a.Series.Id == filmId);

            if (seriesLiked == null)
            {
                // The new entry is added to the user before its seasons are filled, so the later
                // steps change the object that UserUpdater saves.
                seriesLiked = _seriesLikedFactory.Create(series);
                user.Series.Elements.Add(seriesLiked);
            }

            if (seriesLiked.SeasonLikeds == null)
                seriesLiked.SeasonLikeds = new System.Collections.Generic.List<SeasonLiked>();

            var seasonLiked = seriesLiked.SeasonLikeds.FirstOrDefault(a => a.Season.Id == season.Id);

            if (seasonLiked == null)
            {
                seasonLiked = _seasonLikedFactory.Create(season);
                seriesLiked.SeasonLikeds.Add(seasonLiked);
            }

            if (seasonLiked.EpisodeLikeds == null)
                seasonLiked.EpisodeLikeds = new System.Collections.Generic.List<EpisodeLiked>();

            var episodeLiked = seasonLiked.EpisodeLikeds.FirstOrDefault(a => a.Episode.Id == episode.Id);

            if (episodeLiked == null)
            {
                episodeLiked = _episodeLikedFactory.Create(episode);
                seasonLiked.EpisodeLikeds.Add(episodeLiked);
            }

            // criticId, whether null or existing, is handed to the builder as is; the result's Id
            // is read with .Value below, so the builder must have set it by then.
            var userElementLiked = UserCriticsBuilder.Build(episodeLiked, noter, criticId, value, comment);

            UserUpdater.UpdateUser(user);

            var evaluatedItem = CriticsBuilder.Build(episode, noter, userElementLiked.Id.Value, value, comment);

            _seriesUpdater.Update(series);

            // The activity updater is resolved on each call with the user as parameter, and it
            // records the ids of the series, season and episode.
            Container.Resolve<ICriticOnEpisodeActivityUpdater>(GetUserParameter(user)).Add(userElementLiked.Id.Value, filmId, season.Id,  episode.Id, noter);

            return evaluatedItem;
        }


    }
}
