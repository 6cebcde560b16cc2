/*
 * Wraps a movie in a new liked-movie record that has a fresh Id and the current local time. The
 * movie is converted by the film-base factory, which is resolved once from the shared container in
 * the constructor.
 */
using System;
using Common.Containers;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Factories
{
    public class MovieLikedFactory : IMovieLikedFactory
    {
        private readonly IFilmBaseFactory _filmBaseFactory;

        public MovieLikedFactory()
        {
            _filmBaseFactory = UnityContainerCommon.GetContainer().Resolve<IFilmBaseFactory>();
        }

        public MovieLiked Create(Cinema movie)
        {
            if (movie == null)
                throw new ArgumentNullException("movie");

            return new MovieLiked
            {
                Id = Guid.NewGuid(),
                Date = DateTime.Now,
                Movie = (FilmBase)_filmBaseFactory.Create(movie)
            };
        }
    }
}
