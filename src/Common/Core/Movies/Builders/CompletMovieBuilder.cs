/*
 * Loads a movie by id for full display. It clears ProjectingDays, drops awards without a name and
 * wraps each remaining award with an image looked up by its name. It then removes duplicate awards
 * and sorts them by pertinence.
 */
using System;
using System.Linq;
using Common.Core.Note;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.Resources;
using Common.SharedObject.Award;
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;
using MoreLinq;
using Unity;

namespace Common.Core.Movies.Builders
{
    public class CompletMovieBuilder : ICompleteMovieBuilder
    {
        private readonly IMoviesProvider _moviesProvider;
        private readonly ICollectionLoader _collectionLoader;

        public CompletMovieBuilder()
        {
            var container = Containers.UnityContainerCommon.GetContainer();
            _moviesProvider = container.Resolve<IMoviesProvider>();
            // The loader is resolved under the Award name, with its pathFile set to the awards
            // file resource.
            _collectionLoader = container.Resolve<ICollectionLoader>(CollectionLoaderType.Award.ToString(), new ParameterOverride("pathFile", FilesResources.Awards));
        }

        public Cinema GetMovie(string movieid)
        {
            if(movieid.IsNullOrEmpty())
                throw new ArgumentNullException("movieid");

            var movie = _moviesProvider.GetMovieById(movieid);

            if (movie == null)
                throw new MovieNotExistException(movieid);

            movie.ProjectingDays = null;
            var awards = movie.Awards.Where(a => !a.Name.IsNullOrEmpty()).Select(awardForFilm => new AwardForFilmWithImage(awardForFilm)
            {
                Image = _collectionLoader.GetImage(awardForFilm.Name)
            }).Cast<AwardForFilm>().ToList();

            // DistinctBy keeps the first award for each trimmed name, so "Oscar " and "Oscar" give
            // one entry. The kept awards are ordered highest pertinence first and their names are
            // trimmed in place.
            movie.Awards = awards.DistinctBy(a => a.Name.Trim()).OrderByDescending(a => a.GetPertinence()).Select(a =>
            {
                a.Name = a.Name.Trim();
                return a;
            }).ToList();
            return movie;
        }
    }
}
