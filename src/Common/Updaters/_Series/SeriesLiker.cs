/*
 * Records one user's like or dislike of a series, both on the user's own copy of the series and on
 * the shared series, and then adds or removes the matching activity entry. Like and Dislike differ
 * only in the flag they pass. The user's copy is built and saved first, then the series, then the
 * activity.
 */
using System;
using Common.Factories;
using Common.Providers._Series;
using Common.Providers.Users;
using Common.SharedObject.ESeries;
using Common.Updaters.Activities;
using Common.Updaters.Likers;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;

namespace Common.Updaters._Series
{
    public class SeriesLiker : ItemLiker, IEntityLiker
    {
        public void Like(string identifier, string entityId)
        {
            Action(identifier, entityId, true);
        }

        public void Dislike(string identifier, string entityId)
        {
            Action(identifier, entityId, false);
        }

        /// <summary>
        /// tolike is true for Like and false for Dislike. A missing series or user throws before
        /// anything is changed.
        /// </summary>
        private void Action(string identifier, string entityId, bool tolike)
        {
            var seriesProvider = Container.Resolve<ISeriesProvider>();
            var series = seriesProvider.GetSeriesId(entityId);
            if (series == null)
            {
                throw new Exception(string.Format("movie with {0} does longer exist", entityId));
            }

            var userProvider = Container.Resolve<IUserProvider>();
            var user = userProvider.GetUserByIdentifier(identifier);
            if (user == null)
            {
                throw new Exception(string.Format("user with {0} does longer exist", identifier));
            }
            // Resolving with the user as parameter makes GetSeries return that user's copy; it is
            // not checked for null.
            var seriesLikedAdderProvider = Container.Resolve<ISeriesLikedAdderProvider>(GetUserParameter(user));
            var seriesLiked = seriesLikedAdderProvider.GetSeries(series);

            //Like seriesLiked
            var universalLikeBuilder = Container.Resolve<IElementLikeBuilder>();
            // The same builder, identifier and flag are applied to both records, which keeps the
            // copy and the series in step.
            universalLikeBuilder.BuildLike(seriesLiked, identifier, tolike);

            Container.Resolve<IUserUpdater>().UpdateUser(user);

            //Like series
            universalLikeBuilder.BuildLike(series, identifier, tolike);
            Container.Resolve<ISeriesUpdater>().Update(series);

            // Both branches resolve the updater the same way. The entry is keyed by entityId and
            // identifier, so a dislike removes exactly what the matching like added.
            if (tolike)
            {
                var updater = Container.Resolve<ILikeOnEntityActivityUpdater>(
                    LikeOnEnityActivityType.Series.ToString(), GetUserParameter(user));
                updater.Add(entityId, identifier);
            }
            else
            {
                var updater = Container.Resolve<ILikeOnEntityActivityUpdater>(
                    LikeOnEnityActivityType.Series.ToString(), GetUserParameter(user));
                updater.Remove(entityId, identifier);
            }
        }
    }
}
