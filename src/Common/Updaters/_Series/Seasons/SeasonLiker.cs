/*
 * Sets or clears a user's like on one season of a series. It finds the series, the season and the
 * user, and throws a specific exception for whichever is missing. The like is then applied through
 * the like builder to the user's season entry, saving the user, and to the season itself, saving
 * the series. Finally a season-like activity is added when tolike is true and removed when it is
 * false.
 */
using System.Linq;
using Common.Exceptions;
using Common.Factories;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;

namespace Common.Updaters._Series.Seasons
{
    public class SeasonLiker : Movies.ItemLiker, ISeasonLiker
    {
        public void Like(string liker, string seriesId, string seasonId, bool tolike)
        {
            var series = Container.Resolve<Providers._Series.ISeriesProvider>().GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new SeasonNotExistException(seriesId, seasonId);
            }

            var user = Container.Resolve<Providers.Users.IUserProvider>().GetUserByIdentifier(liker);

            if (user == null)
            {
                throw new UserNotExistException(liker);
            }

            var seriesLiked = Container.Resolve<ISeriesLikedAdderProvider>( GetUserParameter(user)).GetSeries(series);
            var seasonLiked = Container.Resolve<Core.Users.Critics.ISeasonAdderProvider>().GetSeason(seriesLiked, season);
            var elementLikeBuilder = Container.Resolve<IElementLikeBuilder>();

            // The same tolike flag drives both calls, so the user copy and the season copy move
            // together.
            elementLikeBuilder.BuildLike(seasonLiked, liker, tolike);
            Container.Resolve<IUserUpdater>().UpdateUser(user);

            elementLikeBuilder.BuildLike(season, liker, tolike);
            Container.Resolve<ISeriesUpdater>().Update(series);

            if (tolike)
            {
                Container.Resolve<Activities.ILikeOnSeasonActivityUpdater>( GetUserParameter(user)).Add(seriesId, seasonId, liker);
            }
            else
            {
                // Removal is keyed by seasonId and liker only, while Add also takes seriesId.
                Container.Resolve<Activities.ILikeOnSeasonActivityUpdater>( GetUserParameter(user)).Remove(seasonId, liker);
            }
        }
    }
}
