/*
 * Get-or-add for one user's liked-series entries: it returns the entry already in the user's
 * Series list, or creates one through the series-liked factory and appends it. Only the in-memory
 * user given to the constructor changes, and saving it is up to the caller. The string overload
 * checks the list first, then loads the series from the series provider.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Providers._Series;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Unity;

namespace Common.Factories
{
    public class SeriesLikedAdderProvider : ISeriesLikedAdderProvider
    {
        private readonly IUnityContainer _container;
        private readonly UserConversations _user;

        public SeriesLikedAdderProvider(UserConversations user)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            _container = UnityContainerCommon.GetContainer();
            _user = user;
        }

        public SeriesLiked GetSeries(Series series)
        {
            if (series == null)
                throw new ArgumentNullException("series");

            // Missing containers are created so a user with no liked series can receive a first
            // entry.
            _user.Series = _user.Series ?? new SeriesLikedEntities();
            _user.Series.Elements = _user.Series.Elements ?? new System.Collections.Generic.List<SeriesLiked>();

            // Matches on the wrapped series Id; entries that are null, or whose Series is null,
            // never match.
            var seriesLiked = _user.Series.Elements.FirstOrDefault(a => a?.Series?.Id == series.Id);
            if (seriesLiked == null)
            {
                seriesLiked = _container.Resolve<ISeriesLikedFactory>().Create(series);
                _user.Series.Elements.Add(seriesLiked);
            }

            return seriesLiked;
        }

        public SeriesLiked GetSeries(string id)
        {
            // When the user has no Series or Elements, the chain yields null and the provider is
            // asked instead, with no list created yet.
            var seriesLiked = _user.Series?.Elements?.FirstOrDefault(a => a?.Series?.Id == id);
            if (seriesLiked != null)
                return seriesLiked;

            var series = _container.Resolve<ISeriesProvider>().GetSeriesId(id);
            if (series == null)
                throw new SeriesNotExistExeption(id);

            // The Cinema-style overload runs the Id match again, then creates and appends the
            // entry.
            return GetSeries(series);
        }
    }
}
