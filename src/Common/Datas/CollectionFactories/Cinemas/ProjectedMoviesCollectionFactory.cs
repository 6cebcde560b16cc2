/*
 * Returns the links of projected movies of one type. All matching links are loaded first, and
 * paging is then applied in memory. A start or offset of -1 returns every link. Example: start 5
 * and offset 10 give links 6 to 15.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.Cinemas
{
    public class ProjectedMoviesCollectionFactory : CollectionFactory<ProjectedMovie>
    {
        public ProjectedMoviesCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public IEnumerable<string> GetLinkMovies(MovieProjectedType type, int start, int offset)
        {
            var links = GetCollectionQuery().Where(a => a.Type == type).Select(a => a.Link).ToList();
            return start == -1 || offset == -1 ? links : links.Skip(start).Take(offset).ToList();
        }
    }
}
