/*
 * Static helpers create test users, movies, series, persons and news with GUID-based names, links
 * and emails, and add them straight to the MongoContext collections. Matching Reload methods fetch
 * users and movies again by id and series by link, so assertions see stored state. All tests share
 * one database, so the assembly attribute turns off parallel test runs.
 */
using System;
using Common.Datas;
using Common.Repository;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Common.SharedObject.ESeries;
using Common.SharedObject.Persons;
using MongoDB.Bson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    public static class TestData
    {
        /// <summary>
        /// A new GUID in "N" format, 32 hex digits without hyphens. Names, links and emails built
        /// from it do not clash with earlier rows in the shared store.
        /// </summary>
        public static string Key()
        {
            return Guid.NewGuid().ToString("N");
        }

        public static UserConversations NewUser(string firstName = "Ann")
        {
            var key = Key();
            // LastName is the key itself and the email is lowercased, so the default user gets
            // "ann.<key>@mail.example".
            var user = new UserConversations { FirstName = firstName, LastName = key, Name = $"{firstName} {key}", Email = $"{firstName}.{key}@mail.example".ToLower() };
            MongoContext.Instance.UserConversationFactory.Add(user);
            return user;
        }

        public static UserConversations Reload(UserConversations user)
        {
            return MongoContext.Instance.UserConversationFactory.GetUserByUserId(user.Id);
        }

        public static Cinema NewMovie(string name = "The Night Train")
        {
            var key = Key();
            // Release date is a week before today. The movie is also pushed into
            // CinemaEntitiesCache, so code reading that cache finds it.
            var movie = new Cinema { Name = $"{name} {key}", Link = "/movies/" + key, ReleaseDate = DateTime.Today.AddDays(-7), Photo = $"{key}.jpg" };
            MongoContext.Instance.CinemaFactory.Add(movie);
            CinemaEntitiesCache.Instance.UpdateItem(movie);
            return movie;
        }

        public static Cinema Reload(Cinema movie)
        {
            return MongoContext.Instance.CinemaFactory.GetCinemaById(movie.Id);
        }

        public static Series NewSeries(string name = "Dark Waters")
        {
            var key = Key();
            // Season and episode ids are set here from new ObjectIds. Links nest by position, for
            // example /series/<key>/1 for the season and /series/<key>/1/1 for the episode.
            var episode = new Episode { Id = ObjectId.GenerateNewId().ToString(), Name = "Pilot", Position = 1, Link = $"/series/{key}/1/1" };
            var season = new Season { Id = ObjectId.GenerateNewId().ToString(), Name = "Season 1", Position = 1, Link = $"/series/{key}/1" };
            season.Episodes.Add(episode);
            var series = new Series { Name = $"{name} {key}", Link = "/series/" + key };
            series.Seasons.Add(season);
            MongoContext.Instance.SeriesFactory.Add(series);
            return series;
        }

        public static Series Reload(Series series)
        {
            // Looks the series up by Link rather than by id; the key in the link keeps it unique.
            return MongoContext.Instance.SeriesFactory.GetSeriesByUrl(series.Link);
        }

        public static Person NewPerson(string fullName = "Jane Roe")
        {
            var key = Key();
            var person = new Person { FullName = $"{fullName} {key}", Link = "/persons/" + key };
            MongoContext.Instance.PersonFactory.AddPerson(person);
            return person;
        }

        public static News NewNews(string title = "Festival opens")
        {
            // The title gets a key suffix so each news item can be told apart; the date is in UTC.
            var news = new News { Title = $"{title} {Key()}", Content = "The festival opens tonight.", Date = DateTime.UtcNow };
            MongoContext.Instance.NewsCollectionFactory.Add(news);
            return news;
        }
    }
}
