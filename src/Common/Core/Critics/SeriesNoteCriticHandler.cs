/*
 * Records a user's note and comment on a whole series. After checking the noter and film id and
 * loading the series and the user, it finds or creates the user's liked-series entry. It writes
 * the critic there and saves the user, then copies the critic onto the series' own critics under
 * the id the user-side critic received. It then saves the series and logs a film-critic activity
 * tagged as a series critic.
 */
using System;
using System.Linq;
using Common.Exceptions;
using Common.Factories;
using Common.Providers._Series;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.Updaters._Series;
using Common.Updaters.Activities.Critics;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Critics
{
    public class SeriesNoteCriticHandler : NoteCriticHandler, INoteCriticFilmHandler
    {
        private readonly ISeriesProvider _seriesProvider;
        private readonly ISeriesUpdater _seriesUpdater;
        private readonly ISeriesLikedFactory _seriesLikedFactory;

        public SeriesNoteCriticHandler()
        {
            _seriesProvider = Container.Resolve<ISeriesProvider>();
            _seriesUpdater = Container.Resolve<ISeriesUpdater>();
            _seriesLikedFactory = Container.Resolve<ISeriesLikedFactory>();
        }

        public EvaluatedItem CriticFilm(string noter, string filmId, Guid? elementId, double value, string comment)
        {
            if(noter.IsNullOrEmpty())
                throw new ArgumentNullException("noter");

            if (filmId.IsNullOrEmpty())
                throw new ArgumentNullException("filmId");

            var series = _seriesProvider.GetSeriesId(filmId);

            if(series == null)
                throw new SeriesNotExistExeption(filmId);

            var user = UserProvider.GetUserByIdentifier(noter);

            if(user == null)
                throw new UserNotExistException(noter);

            if (user.Series == null)
                user.Series = new SeriesLikedEntities();

            var seriesLiked = user.Series.Elements.FirstOrDefault(a => a.Series.Id == filmId);

            if (seriesLiked == null)
            {
                seriesLiked = _seriesLikedFactory.Create(series);
                user.Series.Elements.Add(seriesLiked);
            }
 
            // elementId is nullable, but the result's Id is read with .Value below, which throws
            // if empty. That id links the user entry to the series entry.
            var userElementLiked = UserCriticsBuilder.Build(seriesLiked, noter, elementId, value, comment);

            UserUpdater.UpdateUser(user);

            var evaluatedItem = CriticsBuilder.Build(series, noter, userElementLiked.Id.Value, value, comment);

            _seriesUpdater.Update(series);

            // The activity updater is resolved per call, with this user supplied as its "user"
            // constructor argument.
            Container.Resolve<ICriticOnFilmActivityUpdater>(GetUserParameter(user)).Add(userElementLiked.Id.Value, filmId, noter, ICriticOnEnityType.CriticOnSeries);

            return evaluatedItem;
        }
    }
}
