using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;
using Common.Datas.CollectionFactories.Users;
using Common.Datas.CollectionFactories._Series;
using Common.Repository;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Common.SharedObject.ESeries;
using Common.SharedObject.Persons;
using Common.SharedObject.Questions;
using Xunit;

namespace Common.Tests.Datas
{
    public class CollectionFactoriesTests
    {
        private readonly MongoContext _context = MongoContext.Instance;
        private readonly string _key = Guid.NewGuid().ToString("N");

        [Fact]
        public void UsersAreFoundByIdEmailPhoneAndIdsAndUpdated()
        {
            var factory = _context.UserConversationFactory;
            var user = new UserConversations { Name = "Ann " + _key, Email = $"ann.{_key}@mail.example", PhoneNumber = "+33" + _key.Substring(0, 9) };
            factory.Add(user);

            Assert.False(string.IsNullOrEmpty(user.Id));
            Assert.Equal(user.Name, factory.GetUserByUserId(user.Id).Name);
            Assert.Equal(user.Id, factory.GetUserByEmail(user.Email.ToUpper()).Id);
            Assert.Equal(user.Id, factory.GetUserByPhoneNumber(user.PhoneNumber).Id);
            Assert.Single(factory.GetUsersByIds(new[] { user.Id, "000000000000000000000000" }));

            user.FirstName = "Anna";
            factory.UpdateUser(user);
            Assert.Equal("Anna", factory.GetUserByUserId(user.Id).FirstName);
        }

        [Fact]
        public void UserTrackingIsFoundByUserIdAndUpdated()
        {
            var factory = _context.UserTracking;
            var tracking = new UserTracking { UserId = _key };
            factory.Add(tracking);

            var found = factory.GetUserById(_key);
            Assert.Equal(tracking.Id, found.Id);
            Assert.Null(factory.GetUserById("nobody" + _key));

            factory.Update(found);
            Assert.Single(factory.GetCollectionQuery().Where(a => a.UserId == _key).ToList());
        }

        [Fact]
        public void MoviesAreFoundByIdUrlNameCategoryAndTagAndUpdated()
        {
            var factory = _context.CinemaFactory;
            var movie = new Cinema
            {
                Name = "The Long Night " + _key,
                Link = "/movies/" + _key,
                Tags = new List<string> { "heist" + _key },
                Categories = new List<CategoryBase> { new CategoryBase { Name = "Thriller" + _key } },
                ReleaseDate = new DateTime(2024, 3, 1)
            };
            factory.Add(movie);

            Assert.Equal(movie.Name, factory.GetCinemaById(movie.Id).Name);
            Assert.Equal(movie.Id, factory.GetCinemaByUrl(movie.Link).Id);
            Assert.Single(factory.GetCinemasByIds(new[] { movie.Id }));
            Assert.Single(factory.GetMovieByUrls(new[] { movie.Link, "/movies/none" }));
            Assert.Single(factory.GetCinemasByName("long night " + _key.ToUpper()));
            Assert.Single(factory.GetCinemaByCategory(new List<string> { "Thriller" + _key }));
            Assert.Single(factory.GetCinemaByTags(new List<string> { "heist" + _key }));

            movie.SeanceNumber = 12;
            factory.Update(movie);
            Assert.Equal(12, factory.GetCinemaById(movie.Id).SeanceNumber);
        }

        [Fact]
        public void TheMoviesCacheServesUpdatedMoviesByUrl()
        {
            var movie = new Cinema { Name = "Cached " + _key, Link = "/movies/cached/" + _key };
            _context.CinemaFactory.Add(movie);
            CinemaEntitiesCache.Instance.UpdateItem(movie);
            movie.Name = "Renamed " + _key;
            CinemaEntitiesCache.Instance.UpdateItem(movie);

            var found = _context.CinemaFactory.GetMovieFromCacheByUrls(new[] { movie.Link });
            Assert.Equal("Renamed " + _key, Assert.Single(found).Name);
        }

        [Fact]
        public void ProjectedMoviesGiveTheLinksOfOneType()
        {
            var factory = _context.ProjectedMovies;
            factory.Add(new ProjectedMovie("/this-week/" + _key, MovieProjectedType.ThisWeek));
            factory.Add(new ProjectedMovie("/always/" + _key, MovieProjectedType.AlwaysProjected));

            var links = factory.GetLinkMovies(MovieProjectedType.ThisWeek, -1, -1).ToList();
            Assert.Contains("/this-week/" + _key, links);
            Assert.DoesNotContain("/always/" + _key, links);
        }

        [Fact]
        public void NewsArePagedNewestFirstAndUpdated()
        {
            var factory = _context.NewsCollectionFactory;
            var older = new News { Title = "older " + _key, Date = DateTime.UtcNow.AddYears(5) };
            var newer = new News { Title = "newer " + _key, Date = DateTime.UtcNow.AddYears(6) };
            factory.Add(older);
            factory.Add(newer);

            var page = factory.GetNews(0, 2);
            Assert.Equal(new[] { newer.Id, older.Id }, page.Select(a => a.Id));

            older.Content = "updated";
            factory.Update(older);
            Assert.Equal("updated", factory.GetCollectionQuery().First(a => a.Id == older.Id).Content);
        }

        [Fact]
        public void PersonsAreFoundByUrlsAndUpdated()
        {
            var factory = _context.PersonFactory;
            var person = new Person { FullName = "Jane Roe " + _key, Link = "/persons/" + _key };
            factory.AddPerson(person);

            Assert.Equal(person.Id, factory.GetPersonByUrl(person.Link).Id);
            Assert.Single(factory.GetPersonsByUrls(new List<string> { person.Link }));

            person.Photo = "jane.png";
            factory.Update(person);
            Assert.Equal("jane.png", factory.GetPersonByUrl(person.Link).Photo);
        }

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

        [Fact]
        public void SeriesClassificationsAreStoredAndUpdated()
        {
            var factory = _context.SeriesClassification;
            var classification = new SeriesClassification { Type = SeriesClassificationType.TopNow, Series = new List<string> { _key } };
            factory.Add(classification);

            classification.Series.Add("second" + _key);
            factory.Update(classification);
            var found = factory.GetCollectionQuery().First(a => a.Id == classification.Id);
            Assert.Equal(new[] { _key, "second" + _key }, found.Series);
        }

        [Fact]
        public void TagQuestionsArePaged()
        {
            var factory = _context.QuestionTagMoviesCollectionFactory;
            factory.Add(new QuestionOnTagMovies { Element = "first" + _key });
            factory.Add(new QuestionOnTagMovies { Element = "second" + _key });

            var all = factory.GetItems();
            var page = factory.GetItems(all.Count - 1, 5);
            Assert.Equal("second" + _key, Assert.Single(page).Element);
        }

        [Fact]
        public void ActivitiesKeepTheirKindAreUpdatedAndRemoved()
        {
            var factory = _context.Activities;
            var activity = new LikeOnMovieData(new ActivityData { UserId = _key, Date = DateTime.UtcNow }) { MovieId = "movie" + _key, LikerId = _key };
            factory.Add(activity);

            var stored = factory.GetCollectionQuery().First(a => a.Id == activity.Id);
            Assert.Equal("movie" + _key, Assert.IsType<LikeOnMovieData>(stored).MovieId);

            factory.UpdateActivity(activity);
            Assert.NotNull(factory.GetCollectionQuery().First(a => a.Id == activity.Id).UpdatedDate);

            factory.Remove(activity.Id);
            Assert.Null(factory.GetCollectionQuery().FirstOrDefault(a => a.Id == activity.Id));
        }
    }
}
