/*
 * Checks search ranking across movies and persons using a random word that stays clear of other
 * stored names. NewMovieAndPerson stores a movie and a person under the same name, with or without
 * an image, replaces that person's entry in PersonBaseEntitiesCache, and returns them movie first.
 * The test compares the ids each searcher returns against the expected tiers.
 */
using System.Linq;
using Common.Containers;
using Common.Core.Searches;
using Common.Datas;
using Common.Repository;
using Common.SharedObject;
using Common.SharedObject.Persons;
using Unity;
using Xunit;

namespace Common.Tests.Others
{
    public class SearchTests
    {
        /// <summary>
        /// The zq prefix plus ten key characters gives a word no other stored name should contain.
        /// </summary>
        private readonly string _word = "zq" + TestData.Key().Substring(0, 10);

        private Data[] NewMovieAndPerson(string name, bool withImage)
        {
            var movie = TestData.NewMovie(name);
            movie.Name = name;
            movie.Photo = withImage ? movie.Photo : null;
            MongoContext.Instance.CinemaFactory.Update(movie);
            var person = TestData.NewPerson();
            person.FullName = name;
            person.Photo = withImage ? "http://images.example/person.jpg" : null;
            MongoContext.Instance.PersonFactory.Update(person);
            var cache = PersonBaseEntitiesCache.Instance;
            // Removing first keeps a single cache entry per id if the same person is added again.
            cache.RemoveAll(a => a.Id == person.Id);
            cache.Add(person);
            return new Data[] { movie, person };
        }

        private static string[] Search(SearcherType type, string query)
        {
            return UnityContainerCommon.GetContainer().Resolve<ISearcherFactory>(type.ToString()).CreateSearcher(query).Search().GetResults().Select(a => a.Id).ToArray();
        }

        [Fact]
        public void SearchRanksWholeWordsWithImageFirstAndNoImageLast()
        {
            var low = NewMovieAndPerson($"Nothing {_word}", false);
            var middle = NewMovieAndPerson($"Night {_word}ers", true);
            var high = NewMovieAndPerson($"Night {_word.ToUpper()}", true);

            // Whole-word matches with an image come first and partial matches second, and entries
            // without an image come last even on a whole-word match. Case is ignored, and within a
            // tier the movie precedes the person.
            Assert.Equal(new[] { high[0].Id, high[1].Id, middle[0].Id, middle[1].Id, low[0].Id, low[1].Id }, Search(SearcherType.Global, _word.ToUpper()));
            Assert.Equal(new[] { high[0].Id, middle[0].Id, low[0].Id }, Search(SearcherType.Movie, _word));
            Assert.Equal(new[] { high[1].Id, middle[1].Id, low[1].Id }, Search(SearcherType.Person, _word));
            Assert.Empty(Search(SearcherType.Global, _word + "none"));
        }
    }
}
