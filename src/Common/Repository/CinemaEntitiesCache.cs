/*
 * Process-wide list of cinemas, loaded once from the Mongo context on first access and then kept
 * in memory, with an upsert by id.
 */
using System;
using System.Collections.Generic;
using Common.Datas;
using Common.SharedObject.Cinemas;

namespace Common.Repository
{
    public class CinemaEntitiesCache : List<Cinema>
    {
        /// <summary>
        /// Lazy defers the database read to the first Instance access and, in its default mode,
        /// runs the loader only once across threads.
        /// </summary>
        private static readonly Lazy<CinemaEntitiesCache> Cache =
            new Lazy<CinemaEntitiesCache>(() => new CinemaEntitiesCache(MongoContext.Instance.CinemaFactory.GetItems()));

        public static CinemaEntitiesCache Instance
        {
            get { return Cache.Value; }
        }

        private CinemaEntitiesCache(IEnumerable<Cinema> movies) : base(movies)
        {
        }

        public void UpdateItem(Cinema cinema)
        {
            // Upsert: an unknown id is appended, while a known id has its first match replaced in
            // place, keeping list order.
            var index = FindIndex(a => a.Id == cinema.Id);
            if (index < 0)
            {
                Add(cinema);
            }
            else
            {
                this[index] = cinema;
            }
        }
    }
}
