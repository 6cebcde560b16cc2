/*
 * Saves a series with one season through the shared MongoContext series factory, finds it by its
 * link and by its season's link, then checks that a changed format is read back after Update.
 */
using System;
using Common.Datas;
using Common.SharedObject.ESeries;
using Xunit;

namespace Common.Tests.Datas
{
    public class CollectionFactoriesTests
    {
        private readonly MongoContext _context = MongoContext.Instance;
        /// <summary>
        /// xUnit builds a new instance for each test, so each run gets its own key and its series
        /// links do not collide with series stored earlier.
        /// </summary>
        private readonly string _key = Guid.NewGuid().ToString("N");

        [Fact]
        public void SeriesAreFoundByUrlAndSeasonUrlAndUpdated()
        {
            var factory = _context.SeriesFactory;
            var series = new Series { Name = "Dark Waters " + _key, Link = "/series/" + _key };
            series.Seasons.Add(new Season { Link = "/series/" + _key + "/season-1" });
            factory.Add(series);

            Assert.Equal(series.Id, factory.GetSeriesByUrl(series.Link).Id);
            Assert.NotNull(factory.GetSeasonByUrl("/series/" + _key + "/season-1"));

            series.Format = "52 min";
            factory.Update(series);
            Assert.Equal("52 min", factory.GetSeriesByUrl(series.Link).Format);
        }
    }
}
