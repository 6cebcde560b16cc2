/*
 * Integration tests for reading series and saving changes to them. A test finds series by id, by
 * link and by a list of ids, and reads a ranked list driven by a stored classification. It also
 * builds the series page with award images, and checks that seasons and episodes made by their
 * factories are saved inside the series. Data is created through TestData and the updaters, then
 * read back through providers, builders or a reload.
 */
using System.Linq;
using Common.Containers;
using Common.Core._Series;
using Common.Datas;
using Common.Datas.CollectionFactories._Series;
using Common.Exceptions;
using Common.Providers._Series;
using Common.SharedObject.Award;
using Common.SharedObject.ESeries;
using Common.Updaters._Series;
using Unity;
using Xunit;

namespace Common.Tests._Series
{
    public class SeriesLookupTests
    {
        private static readonly IUnityContainer Container = UnityContainerCommon.GetContainer();

        [Fact]
        public void SeriesAreFoundByIdLinkAndIds()
        {
            var first = TestData.NewSeries();
            var second = TestData.NewSeries();
            var provider = Container.Resolve<ISeriesProvider>();

            Assert.Equal(first.Name, provider.GetSeriesId(first.Id).Name);
            Assert.Equal(first.Id, provider.GetSeriesByUrl(first.Link).Id);
            // GetSeriesListByIds is compared without regard to order, since both sides are sorted.
            Assert.Equal(new[] { first.Id, second.Id }.OrderBy(a => a), provider.GetSeriesListByIds(new[] { first.Id, second.Id }).Select(a => a.Id).OrderBy(a => a));
            // An unknown id makes GetSeriesId return null. ISeriesBuilder.Build below throws for
            // an unknown id instead.
            Assert.Null(provider.GetSeriesId(MongoDB.Bson.ObjectId.GenerateNewId().ToString()));
        }

        [Fact]
        public void RankedSeriesComeInTheClassificationOrderAfterItsUpdate()
        {
            var a = TestData.NewSeries();
            var b = TestData.NewSeries();
            var c = TestData.NewSeries();
            const SeriesClassificationType type = SeriesClassificationType.TopRenewedMostExpected;
            // The classification for this type may not exist yet in the store, so the test creates
            // and adds it before updating it.
            var classification = Container.Resolve<ISeriesClassificationProvider>().GetClassificationByType(type);
            if (classification == null)
            {
                classification = new SeriesClassification { Type = type };
                MongoContext.Instance.SeriesClassification.Add(classification);
            }

            // The classification's list order, c then a then b, decides the order of the ranked
            // results, which differs from the creation order.
            classification.Series = new[] { c.Id, a.Id, b.Id }.ToList();
            Container.Resolve<ISeriesClassificationUpdater>().Update(classification);

            Assert.Equal(classification.Series, Container.Resolve<ISeriesClassificationProvider>().GetClassificationById(classification.Id).Series);
            var listProvider = Container.Resolve<ISeriesListProvider>(new ParameterOverride("logger", NLog.LogManager.GetLogger("tests")));
            // The last two arguments behave as an offset and a count. Offset 0 with count 3
            // returns all of c, a and b in list order.
            var ranked = listProvider.GetListSeries(type, 0, 3);
            Assert.Equal(new[] { c.Id, a.Id, b.Id }, ranked.Select(s => s.Id));
            // Each ranked series' Photo is expected to end with the same empty-poster path.
            Assert.All(ranked, s => Assert.EndsWith("/Movies/poster-empty.png", s.Photo));
            // Offset 1 with count 2 over c, a, b skips c and returns a then b.
            Assert.Equal(new[] { a.Id, b.Id }, listProvider.GetListSeries(type, 1, 2).Select(s => s.Id));

            // Emptying the classification's list and saving it makes the ranked list empty as
            // well.
            classification.Series.Clear();
            Container.Resolve<ISeriesClassificationUpdater>().Update(classification);
            Assert.Empty(listProvider.GetListSeries(type, 0, 3));
        }

        [Fact]
        public void SeriesPageCarriesAwardImagesMostPertinentFirst()
        {
            var series = TestData.NewSeries();
            // The first name has surrounding spaces and the third is empty, so trimming and
            // dropping can be checked.
            series.Awards.Add(new AwardForFilm { Name = " César " });
            series.Awards.Add(new AwardForFilm { Name = "Golden Globes" });
            series.Awards.Add(new AwardForFilm { Name = "" });
            Container.Resolve<ISeriesUpdater>().Update(series);

            var page = Container.Resolve<ISeriesBuilder>().Build(series.Id);

            // The page is expected to trim the first name to "César", drop the empty-named award,
            // and put Golden Globes ahead of César.
            Assert.Equal(new[] { "Golden Globes", "César" }, page.Awards.Select(a => a.Name));
            Assert.Equal("http://images.example/Awards/golden-globe.png", ((AwardForFilmWithImage)page.Awards[0]).Image);
            Assert.Equal("http://images.example/Awards/cesar.png", ((AwardForFilmWithImage)page.Awards[1]).Image);
            Assert.Throws<SeriesNotExistExeption>(() => Container.Resolve<ISeriesBuilder>().Build(MongoDB.Bson.ObjectId.GenerateNewId().ToString()));
        }

        [Fact]
        public void NewSeasonsAndEpisodesAreSavedWithTheSeries()
        {
            var series = TestData.NewSeries();
            // The season and episode are created from links that extend the series link. Each
            // object gets an Id that the assertions below read.
            var season = Container.Resolve<ISeasonFactory>().Create(series.Link + "/2");
            var episode = Container.Resolve<IEpisodeFactory>().CreatEpisode(series.Link + "/2/1");
            season.Episodes.Add(episode);
            // The new season is attached to the series object, and only the series update below
            // saves it and its episode.
            series.Seasons.Add(season);

            Container.Resolve<ISeriesUpdater>().Update(series);

            var stored = TestData.Reload(series).Seasons.Single(s => s.Id == season.Id);
            Assert.Equal(season.Link, stored.Link);
            Assert.Equal(episode.Id, stored.Episodes.Single().Id);
            Assert.Equal(episode.Link, stored.Episodes.Single().Link);
            // The episode factory is expected to set a CreationDate, which must survive the save.
            Assert.NotNull(stored.Episodes.Single().CreationDate);
        }
    }
}
