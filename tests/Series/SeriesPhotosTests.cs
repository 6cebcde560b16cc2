/*
 * Tests the series photo providers. Most tests build a series through TestData, attach photos at
 * series, season and episode level, save it with the series updater and reload it from the store.
 * They then check which image names the providers return and in what order. The random-picker and
 * actor-cleaner tests work on in-memory lists and save no series. Every service comes from the one
 * static Unity container below.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Activities;
using Common.Core.Activities.Builders;
using Common.Core.Activities.Builders.Critics;
using Common.Core.Critics;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Common.Updaters._Series;
using Unity;
using Xunit;

namespace Common.Tests._Series
{
    public class SeriesPhotosTests
    {
        /// <summary>
        /// Resolved once for the class; each Resolve call in the tests asks this container for its
        /// service.
        /// </summary>
        private static readonly IUnityContainer Container = UnityContainerCommon.GetContainer();

        /// <summary>
        /// Wraps a new factory photo and gives it a unique image name from TestData.Key plus
        /// ".jpg", so assertions can tell photos apart by image. The given strings become its
        /// person ids; NewPhoto(person.Id, "someone") tags two persons.
        /// </summary>
        private static PhotoWithPersons NewPhoto(params string[] persons)
        {
            var photo = new PhotoWithPersons(Container.Resolve<IPhotoFactory>().CreatePhoto()) { Image = TestData.Key() + ".jpg" };
            photo.Persons.AddRange(persons);
            return photo;
        }

        [Fact]
        public void PhotosOfASeriesASeasonAndAnEpisodeRole()
        {
            var person = TestData.NewPerson();
            var series = TestData.NewSeries();
            var season = series.Seasons[0];
            var episode = season.Episodes[0];
            // withActor lists the stored person plus another id and withoutActor only the other
            // id, so the role provider has to filter by person id.
            PhotoWithPersons ofSeries = NewPhoto(), ofSeason = NewPhoto(), withActor = NewPhoto(person.Id, "someone"), withoutActor = NewPhoto("someone");
            series.Photos.Add(ofSeries);
            season.Photos.Add(ofSeason);
            episode.Photos.AddRange(new[] { withActor, withoutActor });
            // The assertions run on what the store returns after this update and reload, not on
            // the objects built above.
            Container.Resolve<ISeriesUpdater>().Update(series);
            var stored = TestData.Reload(series);

            // The expected order is series, then season, then episode photos. The season query
            // leaves out the series photo, and the role query for person.Id keeps only withActor.
            // A null series must give an empty sequence, not an exception.
            Assert.Equal(new[] { ofSeries.Image, ofSeason.Image, withActor.Image, withoutActor.Image }, Container.Resolve<ISeriesAllPhotosProvider>().GetPhotos(stored).Select(a => a.Image));
            Assert.Equal(new[] { ofSeason.Image, withActor.Image, withoutActor.Image }, Container.Resolve<ISeasonAllPhotosProvider>().GetPhotos(stored.Seasons[0]).Select(a => a.Image));
            Assert.Equal(new[] { withActor.Image }, Container.Resolve<IEpisodeRolePhotosProvider>().GetPhotos(stored.Seasons[0].Episodes[0], person.Id).Select(a => a.Image));
            Assert.Empty(Container.Resolve<ISeriesAllPhotosProvider>().GetPhotos(null));
        }

        [Fact]
        public void AnImageInTheSeriesItsSeasonAndItsEpisode_IsOnePhoto()
        {
            var series = TestData.NewSeries();
            var photo = NewPhoto();
            series.Photos.Add(photo);
            // Season and episode each get a PhotoWithPersons built from the same photo. The
            // providers are expected to return its image once, not three times.
            series.Seasons[0].Photos.Add(new PhotoWithPersons(photo));
            series.Seasons[0].Episodes[0].Photos.Add(new PhotoWithPersons(photo));
            Container.Resolve<ISeriesUpdater>().Update(series);
            var stored = TestData.Reload(series);

            Assert.Equal(new[] { photo.Image }, Container.Resolve<ISeriesAllPhotosProvider>().GetPhotos(stored).Select(a => a.Image));
            Assert.Equal(new[] { photo.Image }, Container.Resolve<ISeasonAllPhotosProvider>().GetPhotos(stored.Seasons[0]).Select(a => a.Image));
        }

        [Fact]
        public void ASeasonWithoutEpisodesOrPhotos_AndPhotosWithoutAnImage_AreTakenAsTheyCome()
        {
            var series = TestData.NewSeries();
            var photo = NewPhoto();
            // The parameterless photos carry no image. The expected result has a single null after
            // the named photo, although both the series and its first season hold an imageless
            // photo.
            series.Photos.AddRange(new[] { photo, new PhotoWithPersons() });
            series.Seasons[0].Photos.Add(new PhotoWithPersons());
            // A second season with null Episodes and Photos, which the provider must pass over
            // without failing.
            series.Seasons.Add(new SharedObject.ESeries.Season { Id = TestData.Key(), Position = 2, Episodes = null, Photos = null });
            Container.Resolve<ISeriesUpdater>().Update(series);

            var photos = Container.Resolve<ISeriesAllPhotosProvider>().GetPhotos(TestData.Reload(series));

            Assert.Equal(new[] { photo.Image, null }, photos.Select(a => a.Image));
        }

        [Fact]
        public void RandomPhotosAreAtMostTheCountAskedFromTheList()
        {
            var photos = new List<PhotoWithPersons> { NewPhoto(), NewPhoto(), NewPhoto(), NewPhoto() };
            var provider = Container.Resolve<IPhotosRandomProvider>();

            // Three asked from four: the picked images must be distinct and all drawn from the
            // list. Asking for 10 returns all four, and a null list gives an empty result.
            var picked = provider.GetPhotos(photos, 3);

            Assert.Equal(3, picked.Select(a => a.Image).Distinct().Count());
            Assert.All(picked, a => Assert.Contains(a, photos));
            Assert.Equal(4, provider.GetPhotos(photos, 10).Count);
            Assert.Empty(provider.GetPhotos(null, 3));
        }

        [Fact]
        public void ActorCopiesInTheUsersEpisodeRolesKeepOnlyTheActorsIdentity()
        {
            var person = TestData.NewPerson();
            // The Actor carries extra evaluation data. After cleaning, the role's person must be
            // exactly ActorBase, since GetType is compared and not "is", with id, name, link and
            // photo kept.
            var actor = new Actor { Id = person.Id, FullName = person.FullName, Link = person.Link, Photo = "face.jpg", EvaluateElement = new EvaluatedElement { Type = EvaluateElementType.ActorGames } };
            var episode = new EpisodeLiked();
            episode.Roles.Add(new RoleLiked { Person = actor });
            var season = new SeasonLiked();
            season.EpisodeLikeds.Add(episode);
            var seriesLiked = new SeriesLiked();
            seriesLiked.SeasonLikeds.Add(season);

            // The second SeriesLiked has null SeasonLikeds, which Clean has to pass over.
            Container.Resolve<IActorBaseCleaner>().Clean(new List<SeriesLiked> { seriesLiked, new SeriesLiked { SeasonLikeds = null } });

            // episode is the same in-memory object handed to Clean, so the cleaner is expected to
            // replace the role's Person in place.
            var cleaned = episode.Roles.Single().Person;
            Assert.Equal(typeof(ActorBase), cleaned.GetType());
            Assert.Equal(new[] { person.Id, person.FullName, person.Link, "face.jpg" }, new[] { cleaned.Id, cleaned.FullName, cleaned.Link, cleaned.Photo });
        }
    }
}
