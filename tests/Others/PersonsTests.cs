/*
 * Integration tests for persons: lookup and saving, the complete-person view with ranked award
 * images and a filled filmography, and spreading a changed profile photo to films, series episodes
 * and users. Data is written either through MongoContext factories or through the updaters, and
 * Reload refetches a person so assertions check stored state. Award builds an AwardForPerson with
 * a chosen number of empty items, the count that feeds award ranking. The propagation test sets
 * ToPropagePhoto before calling the propager and expects it cleared afterwards, while copies under
 * another link keep their photo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Persons.Builders;
using Common.Core.PhotoPropagers;
using Common.Core.Users.Suggestions.Movies.Builders;
using Common.Datas;
using Common.Exceptions;
using Common.Providers.Persons;
using Common.SharedObject;
using Common.SharedObject.Award;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Filmographies;
using Common.SharedObject.PersonBases;
using Common.SharedObject.Persons;
using Common.Updaters.Persons;
using MongoDB.Bson;
using Unity;
using Xunit;

namespace Common.Tests.Others
{
    public class PersonsTests
    {
        private readonly IUnityContainer _container = UnityContainerCommon.GetContainer();

        private static Person Reload(Person person)
        {
            return MongoContext.Instance.PersonFactory.GetCollectionQuery().First(a => a.Id == person.Id);
        }

        private static AwardForPerson Award(string name, int items)
        {
            var award = new AwardForPerson { Name = name };
            // A count of zero gives an award with no items, since Enumerable.Range(0, 0) is empty.
            award.Items.AddRange(Enumerable.Range(0, items).Select(a => new AwardItem()));
            return award;
        }

        [Fact]
        public void PersonsAreLookedUpAndSaved()
        {
            var provider = _container.Resolve<IPersonsProvider>();
            var updater = _container.Resolve<IPersonUpdater>();
            var awarded = new Person { FullName = "Awarded " + TestData.Key(), Link = "/persons/" + TestData.Key() };
            awarded.Awards.Add(Award("Oscars", 2));
            // The updater assigns an Id to the new person, which the first assertion checks.
            updater.Update(awarded);
            var plain = TestData.NewPerson();

            Assert.False(string.IsNullOrEmpty(awarded.Id));
            Assert.Equal(awarded.FullName, provider.GetPersonById(awarded.Id).FullName);
            Assert.Equal(plain.Id, provider.GetPersonByLink(plain.Link).Id);
            // A null link returns null, whereas GetPersons with a null list throws.
            Assert.Null(provider.GetPersonByLink(null));
            // Links with no stored person are skipped, and the result order is not fixed, so both
            // sides are sorted.
            Assert.Equal(new[] { awarded.Id, plain.Id }.OrderBy(a => a), provider.GetPersons(new[] { awarded.Link, plain.Link, "/persons/none" }).Select(a => a.Id).OrderBy(a => a));
            Assert.Throws<ArgumentNullException>(() => provider.GetPersons(null));
            var all = provider.GetAllPersons().Select(a => a.Id).ToList();
            // The awarded person was stored first, so this order holds whether the full list sorts
            // by awards or by insertion.
            Assert.True(all.IndexOf(awarded.Id) >= 0 && all.IndexOf(awarded.Id) < all.IndexOf(plain.Id));

            plain.Photo = "http://images.example/jane.jpg";
            updater.Update(plain);
            Assert.Equal(plain.Photo, Reload(plain).Photo);
        }

        [Fact]
        public void CompletePersonHasRankedAwardImagesAndItsStoredFilmography()
        {
            var person = TestData.NewPerson();
            var movie = TestData.NewMovie();
            var role = new RoleEntity { Id = ObjectId.GenerateNewId().ToString() };
            // This actor has no id and another link, so only the next entry matches the person,
            // and its index 1 becomes the expected RolePosition.
            movie.Actors.Add(new Actor { FullName = "Someone else", Link = "/persons/" + TestData.Key() });
            movie.Actors.Add(new Actor { Id = person.Id, FullName = person.FullName, Link = person.Link, RoleEntity = role });
            // Only the second video, the one with an image, is expected to survive into the full
            // film.
            movie.Videos.Add(new Video { Title = "Teaser", Link = "http://videos.example/teaser" });
            movie.Videos.Add(new Video { Title = "Trailer", Link = "https://www.youtube.com/watch?v=1", Image = "http://images.example/trailer.jpg" });
            MongoContext.Instance.CinemaFactory.Update(movie);
            // The asserted order fits classification times 100 plus items: the first of the two
            // same-named entries scores 4*100+1 = 401, the nine-item award 9, the three-item one
            // 3. The duplicate with five items and the empty name do not appear.
            person.Awards.AddRange(new[] { Award("César du meilleur acteur", 3), Award("Oscars", 1), Award("Oscars", 5), Award("", 1), Award("Unknown festival", 9) });
            // Of the three children only the one pointing at a stored movie survives; the unknown
            // link and the empty child are dropped.
            var films = new FilmographyItem { Type = default(FilmographyType) };
            films.Children.Add(new FilmographyItemChild { Film = new FilmBase { Id = movie.Id, Link = movie.Link }, Note = 4.5 });
            films.Children.Add(new FilmographyItemChild { Film = new FilmBase { Link = "/movies/" + TestData.Key() } });
            films.Children.Add(new FilmographyItemChild());
            person.Filmography.Add(films);
            MongoContext.Instance.PersonFactory.Update(person);

            var complete = _container.Resolve<ICompletePersonBuilder>().GetCompletePerson(person.Id);

            var awards = complete.Awards.Cast<AwardForPersonWithImage>().ToList();
            Assert.Equal(new[] { "Oscars", "Unknown festival", "César du meilleur acteur" }, awards.Select(a => a.Name));
            Assert.Single(awards[0].Items);
            Assert.Equal(new[] { "http://images.example/Awards/oscar.png", "http://images.example/Awards/default.png", "http://images.example/Awards/cesar.png" }, awards.Select(a => a.Image));
            var child = (FilmographyFullItemChild)complete.Filmography.Single().Children.Single();
            // The full film keeps the child's Note as its SpectatorNote.
            Assert.Equal(new object[] { movie.Id, movie.Name, 4.5, "Trailer" }, new object[] { child.FullFilm.Id, child.FullFilm.Name, child.FullFilm.SpectatorNote, child.FullFilm.Videos.Single().Title });
            Assert.Equal(role.Id, child.RoleEntity.Id);
            Assert.Equal(1, child.RolePosition);

            // An unknown id raises PersonNotExistException and a null id raises
            // ArgumentNullException.
            Assert.Throws<PersonNotExistException>(() => _container.Resolve<ICompletePersonBuilder>().GetCompletePerson("000000000000000000000000"));
            Assert.Throws<ArgumentNullException>(() => _container.Resolve<ICompletePersonBuilder>().GetCompletePerson(null));
        }

        [Fact]
        public void ProfilePhotoIsPropagatedToFilmsAndUsers()
        {
            var person = TestData.NewPerson();
            person.Photo = "http://images.example/new.jpg";
            person.ToPropagePhoto = true;
            MongoContext.Instance.PersonFactory.Update(person);
            var movie = TestData.NewMovie();
            // The person appears here as actor and director, and below as an episode actor and a
            // liked role, each with a stale photo; the entry under another link is the control.
            movie.Actors.Add(new Actor { Id = person.Id, Link = person.Link, Photo = "old.jpg" });
            movie.Directors.Add(new Director { Id = person.Id, Link = person.Link, Photo = "old.jpg" });
            movie.Actors.Add(new Actor { Link = "/persons/" + TestData.Key(), Photo = "other.jpg" });
            MongoContext.Instance.CinemaFactory.Update(movie);
            var series = TestData.NewSeries();
            series.Seasons[0].Episodes[0].Actors.Add(new Actor { Id = person.Id, Link = person.Link, Photo = "old.jpg" });
            MongoContext.Instance.SeriesFactory.Update(series);
            var user = TestData.NewUser();
            user.Movies.Elements.Add(new MovieLiked
            {
                Movie = new FilmBase { Id = movie.Id, Link = movie.Link },
                Roles = new List<RoleLiked> { new RoleLiked { Person = new ActorBase(person) { Photo = "old.jpg" } } }
            });
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);

            // The factory receives the user ids and films to visit, and Propage then rewrites the
            // matching copies and clears the flag on the stored person.
            _container.Resolve<IPersonProfilPhotoPropagerFactory>()
                .GetPersonProfilPhotoPropager(new List<string> { user.Id }, new List<Film> { movie, series })
                .Propage(person);

            var storedMovie = TestData.Reload(movie);
            Assert.Equal(new[] { person.Photo, "other.jpg" }, storedMovie.Actors.Select(a => a.Photo));
            Assert.Equal(person.Photo, storedMovie.Directors.Single().Photo);
            Assert.Equal(person.Photo, TestData.Reload(series).Seasons[0].Episodes[0].Actors.Single().Photo);
            Assert.Equal(person.Photo, TestData.Reload(user).Movies.Elements.Single().Roles.Single().Person.Photo);
            Assert.False(Reload(person).ToPropagePhoto);

            // The fixer changes the array's entries in place, copying the stored photo into the
            // one that matches the person and leaving the other link's photo alone.
            var copies = new[] { new ActorBase(person) { Photo = "old.jpg" }, new ActorBase { Link = "/persons/" + TestData.Key(), Photo = "other.jpg" } };
            _container.Resolve<IPersonsPhotoFixer>().Fix(copies);
            Assert.Equal(new[] { person.Photo, "other.jpg" }, copies.Select(a => a.Photo));
        }
    }
}
