/*
 * Records or withdraws a user's like on a critic of a series season, on both the user's record and
 * the series. Like looks up the series, season and user, throwing a plain Exception on any miss.
 * It reaches the user's entry for that critic by chaining the series and season adder providers,
 * applies the like there, and then applies it to the season's own critic. The user is saved before
 * the series, and the activity entry is added on a like or removed on an unlike.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Factories;
using Common.Providers._Series;
using Common.Providers.Users;
using Common.Updaters._Series;
using Unity;

namespace Common.Core.Users.Critics.Likes
{
    public class SeasonCriticLiker : CriticLiker, ISeasonCriticLiker
    {
        public void Like(string ownerCritic, string filmId, Guid criticId, string liker, string seasonId, bool toLike)
        {
            #region series

            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(filmId);
            if (series == null)
                throw new Exception($"movie with {filmId} does longer exist");

            #endregion

            #region season

            // A null Seasons collection yields null here and so takes the same not-found path as
            // an unknown seasonId.
            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);
            if (season == null)
                throw new Exception($"season with {seasonId} for {filmId} movie's does longer exist");

            #endregion

            #region user

            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(liker);
            if (user == null)
                throw new Exception($"user with {liker} does longer exist");

            #endregion

            #region series liked

            // The user override makes the provider work on the liker's record; its series entry
            // feeds the season lookup below.
            var seriesLiked = Container.Resolve<ISeriesLikedAdderProvider>(new ParameterOverride("user", user)).GetSeries(series);

            #endregion

            #region season liked

            var seasonLiked = Container.Resolve<ISeasonAdderProvider>().GetSeason(seriesLiked, season);

            #endregion

            #region critic

            var critic = Container.Resolve<ICriticAdderProvider>().GetCritic(seasonLiked, criticId);

            #endregion

            #region likeCritic

            var builder = Container.Resolve<Updaters.Notes.IElementLikeBuilder>();
            builder.BuildLike(critic, liker, toLike);

            #endregion

            // This is checked after the user-side like is applied but before any updater runs, so
            // a missing critic throws before either update.
            var seasonCritic = season.Critics?.FirstOrDefault(a => a.Id == criticId);
            if (seasonCritic == null)
                throw new Exception($"critic {criticId} for season {seasonId} for movie {filmId} does longer exist");

            #region updateUser

            Container.Resolve<Updaters.Users.IUserUpdater>().UpdateUser(user);

            #endregion

            #region likeSeasonCritic

            builder.BuildLike(seasonCritic, liker, toLike);

            #endregion

            #region updateSeries

            Container.Resolve<ISeriesUpdater>().Update(series);

            #endregion

            #region update critic on movie season activity

            if (toLike)
                Container
                    .Resolve<Updaters.Activities.Critics.ILikeOnCritricSeasonActivityUpdater>(
                        GetUserParameter(user))
                    .Add(ownerCritic, filmId, criticId, liker, seasonId);
            else
                Container
                    .Resolve<Updaters.Activities.Critics.ILikeOnCritricSeasonActivityUpdater>(
                        GetUserParameter(user))
                    .Remove(criticId, liker);
            #endregion
        }
    }
}
