/*
 * Records or withdraws a user's like on a critic of a whole series, on both the user's record and
 * the series. Like loads the series and the user, throwing on either miss, and applies the like to
 * the user's entry for that critic and then to the series' own critic. It saves the user, then the
 * series, and last adds or removes the liker's activity entry. It shares IFilmCriticLiker and the
 * film activity updater with the movie liker.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Providers._Series;
using Common.Providers.Users;
using Unity;

namespace Common.Core.Users.Critics.Likes
{
    public class SeriesCriticLiker : CriticLiker, IFilmCriticLiker
    {
        public void Like(string ownerCritic, string filmId, Guid criticId, string likerId, bool toLike)
        {
            #region series

            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(filmId);
            if (series == null)
                throw new Exception($"movie with {filmId} does longer exist");

            #endregion

            #region user

            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(likerId);
            if (user == null)
                throw new Exception($"user with {likerId} does longer exist");

            #endregion

            #region series liked

            // The user override ties the provider to the liker, so the series entry comes from
            // that user's record.
            var seriesLiked = Container.Resolve<Factories.ISeriesLikedAdderProvider>(new ParameterOverride("user", user)).GetSeries(series);

            #endregion

            #region critic

            var critic = Container.Resolve<ICriticAdderProvider>().GetCritic(seriesLiked, criticId);

            #endregion

            #region likeSeriesCritic

            var builder = Container.Resolve<Updaters.Notes.IElementLikeBuilder>();
            builder.BuildLike(critic, likerId, toLike);

            #endregion

            // This throws after the user-side like is applied but before either updater runs.
            var seriesCritic = series.Critics?.FirstOrDefault(a => a.Id == criticId);
            if (seriesCritic == null)
                throw new Exception($"critic {criticId} for movie {series.Id} does longer exist");

            #region updateUser

            Container.Resolve<Updaters.Users.IUserUpdater>().UpdateUser(user);

            #endregion

            #region likeSeriesCritic

            builder.BuildLike(seriesCritic, likerId, toLike);

            #endregion

            #region updateSeries

            Container.Resolve<Updaters._Series.ISeriesUpdater>().Update(series);

            #endregion

            #region update critic on movie  likes activity
            // LikeOnCriticSeries marks the activity as being on a series critic; removal needs
            // only the critic and the liker.
            if (toLike)
                Container
                .Resolve<Updaters.Activities.Critics.ILikeOnCritricFilmActivityUpdater>(
                  GetUserParameter(user))
                .Add(ownerCritic, filmId, criticId, likerId, Updaters.Activities.Critics.ICriticOnEnityType.LikeOnCriticSeries);
            else
                Container
                    .Resolve<Updaters.Activities.Critics.ILikeOnCritricFilmActivityUpdater>(
                        GetUserParameter(user))
                    .Remove(criticId, likerId);

            #endregion
        }
    }
}
