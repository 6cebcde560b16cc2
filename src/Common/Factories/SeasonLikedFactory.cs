/*
 * Wraps a season in a new liked-season record that has a fresh Id and the current local time. The
 * season is converted by the film-base factory, which is resolved once from the shared container
 * when this factory is built.
 */
using System;
using Common.Containers;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Unity;

namespace Common.Factories
{
    public class SeasonLikedFactory : ISeasonLikedFactory
    {
        private readonly IFilmBaseFactory _filmBaseFactory;

        public SeasonLikedFactory()
        {
            _filmBaseFactory = UnityContainerCommon.GetContainer().Resolve<IFilmBaseFactory>();
        }

        public SeasonLiked Create(Season season)
        {
            if (season == null)
                throw new ArgumentNullException("season");

            return new SeasonLiked
            {
                Id = Guid.NewGuid(),
                Date = DateTime.Now,
                Season = (FilmBase)_filmBaseFactory.Create(season)
            };
        }
    }
}
