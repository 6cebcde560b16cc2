/*
 * Wraps a series in a new liked-series record that has a fresh Id and the current local time. The
 * series is converted by the film-base factory, which is resolved once from the shared container
 * in the constructor.
 */
using System;
using Common.Containers;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Unity;

namespace Common.Factories
{
    public class SeriesLikedFactory : ISeriesLikedFactory
    {
        private readonly IFilmBaseFactory _filmBaseFactory;

        public SeriesLikedFactory()
        {
            _filmBaseFactory = UnityContainerCommon.GetContainer().Resolve<IFilmBaseFactory>();
        }

        public SeriesLiked Create(Series series)
        {
            if (series == null)
                throw new ArgumentNullException("series");

            return new SeriesLiked
            {
                Id = Guid.NewGuid(),
                Date = DateTime.Now,
                Series = (FilmBase)_filmBaseFactory.Create(series)
            };
        }
    }
}
