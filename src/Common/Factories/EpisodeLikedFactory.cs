/*
 * Wraps an episode in a new liked-episode record that has a fresh Id and the current local time.
 * The episode itself is converted by the film-base factory, which is resolved once from the shared
 * container when this factory is built.
 */
using System;
using Common.Containers;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Unity;

namespace Common.Factories
{
    public class EpisodeLikedFactory : IEpisodeLikedFactory
    {
        private readonly IFilmBaseFactory _filmBaseFactory;

        public EpisodeLikedFactory()
        {
            _filmBaseFactory = UnityContainerCommon.GetContainer().Resolve<IFilmBaseFactory>();
        }

        public EpisodeLiked Create(Episode episode)
        {
            if (episode == null)
                throw new ArgumentNullException("episode");

            return new EpisodeLiked
            {
                Id = Guid.NewGuid(),
                Date = DateTime.Now,
                Episode = (FilmBase)_filmBaseFactory.Create(episode)
            };
        }
    }
}
