/*
 * Fetches the movies for a batch of activities in a single provider call, then answers per-id
 * lookups from that list in memory.
 */
using Common.Containers;
using Common.Providers.Movies;
using Common.SharedObject.Cinemas;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace Common.Core.Activities.BulkLoaders
{
    public class ActivitiesMoviesBulkLoader : IActivitiesBulkLoader
    {
        private readonly IMoviesProvider _moviesProvider;
        private List<Cinema> _movies;

        public ActivitiesMoviesBulkLoader()
        {
            _moviesProvider = UnityContainerCommon.GetContainer().Resolve<IMoviesProvider>();
        }

        public Models.ActivityEntityType Type
        {
            get { return Models.ActivityEntityType.Movie; }
        }

        public IActivitiesBulkLoader Load(IEnumerable<string> movieIds)
        {
            // Duplicate ids are removed before the call. Load must run before either lookup,
            // because _movies stays null until then.
            _movies = _moviesProvider.GetMoviesByIds(movieIds.Distinct());
            return this;
        }

        public IActivityEntityItem GetEntityItem(string entityId)
        {
            return _movies.Find(a => a.Id == entityId);
        }

        public IEnumerable<IActivityEntityItem> GetEntityItems(IEnumerable<string> entities)
        {
            // The filter is deferred and runs when the caller enumerates; results keep the loaded
            // list's order, not the order of the requested ids.
            return _movies.Where(a => entities.Any(b => a.Id == b));
        }
    }
}
