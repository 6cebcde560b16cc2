/*
 * Checks the ways stored movies are looked up: through IMoviesProvider by id, link, several links
 * or ids, category, tag and page; the this-week and always-projected lists; the filter provider
 * with each sorter and criterion; and the complete movie with its awards. Movies carry a per-test
 * key in their categories and tags, and Names keeps only the test's own movies from a list, so
 * other stored movies leave the compared sequences unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Movies.Builders;
using Common.Datas;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.SharedObject;
using Common.SharedObject.Award;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;
using Common.Updaters.Movies;
using Unity;
using Xunit;

namespace Common.Tests.Movies
{
    public class MoviesLookupTests
    {
        private readonly IUnityContainer _container = UnityContainerCommon.GetContainer();
        private readonly string _key = TestData.Key();

        /// <summary>A new movie, changed by <paramref name="setup"/> and saved through the movie updater (which keeps the cache).</summary>
        private Cinema Movie(Action<Cinema> setup)
        {
            var movie = TestData.NewMovie();
            setup(movie);
            _container.Resolve<IMovieUpdater>().Update(movie);
            return movie;
        }

        /// <summary>
        /// Keeps the provider's order and filters it to the given movies. A given movie missing
        /// from the list simply drops out.
        /// </summary>
        private static List<string> Names(IEnumerable<Cinema> movies, params Cinema[] mine)
        {
            var ids = mine.Select(a => a.Id).ToList();
            return movies.Where(a => ids.Contains(a.Id)).Select(a => a.Name).ToList();
        }

        [Fact]
        public void MoviesAreFoundByIdUrlIdsCategoryTagAndPage()
        {
            var provider = _container.Resolve<IMoviesProvider>();
            var older = Movie(a => { a.ReleaseDate = new DateTime(2001, 1, 1); a.Categories.Add(new CategoryBase { Name = "Noir " + _key }); a.Tags.Add("rain " + _key); });
            var newer = Movie(a => { a.ReleaseDate = new DateTime(2002, 1, 1); a.Categories.Add(new CategoryBase { Name = "Noir " + _key }); a.Tags.Add("rain " + _key); });

            Assert.Equal(older.Name, provider.GetMovieById(older.Id).Name);
            Assert.Equal(older.Id, provider.GetMovieByUrl(older.Link).Id);
            // The unknown link is skipped rather than failing, so two movies come back from three
            // links.
            Assert.Equal(2, provider.GetMoviesByUrls(new List<string> { older.Link, newer.Link, "/movies/none" }).Count);
            Assert.Equal(2, provider.GetMoviesByUrlsFromCache(new List<string> { older.Link, newer.Link }).Count);
            Assert.Equal(2, provider.GetMoviesByIds(new[] { older.Id, newer.Id }).Count);
            // Category and tag results come newest release first, so the tag call with 1 skips the
            // newer movie.
            Assert.Equal(new[] { newer.Name, older.Name }, provider.GetMoviesByCategories(new List<string> { "Noir " + _key }, 0, 10).Select(a => a.Name));
            Assert.Equal(new[] { older.Name }, provider.GetMoviesByTags(new List<string> { "rain " + _key }, 1, 10).Select(a => a.Name));
            Assert.Equal(new[] { newer.Name, older.Name }, Names(provider.GetMovies(0, int.MaxValue), older, newer));
            Assert.Single(provider.GetMovies(0, 1));
            // An unknown id gives null here, while the complete-movie builder below throws for
            // one.
            Assert.Null(provider.GetMovieById("000000000000000000000000"));
        }

        [Fact]
        public void ThisWeekGivesTheProjectedMoviesAndAlwaysProjectedTheRecentOnesByAudience()
        {
            var thisWeek = TestData.NewMovie();
            // This movie is scheduled only through a ProjectedMovies entry with its link and the
            // ThisWeek type.
            MongoContext.Instance.ProjectedMovies.Add(new ProjectedMovie(thisWeek.Link, MovieProjectedType.ThisWeek));
            var crowded = Movie(a => a.SeanceNumber = 900000000);
            var quiet = Movie(a => a.SeanceNumber = 800000000);
            // The old movie has the most seances but came out three months ago.
            var old = Movie(a => { a.SeanceNumber = 990000000; a.ReleaseDate = DateTime.Now.AddMonths(-3); });

            var weekMovies = _container.Resolve<IMoviesScheduledProvider>(MoviesScheduledProviderType.ThisWeek.ToString()).GetMovies();
            var projected = _container.Resolve<IMoviesScheduledProvider>(MoviesScheduledProviderType.AlwaysProjected.ToString()).GetMovies();

            // The this-week list holds the scheduled movie but not the crowded one, which has no
            // entry. The always-projected list orders the recent movies by seance count, most
            // first, and leaves out the old one.
            Assert.Contains(weekMovies, a => a.Id == thisWeek.Id);
            Assert.DoesNotContain(weekMovies, a => a.Id == crowded.Id);
            Assert.Equal(new[] { crowded.Name, quiet.Name }, Names(projected, crowded, quiet, old));
        }

        [Fact]
        public void FilteredMoviesAreSortedByEverySorter()
        {
            // a and b come out in the same week, c earlier; b has the fewest seances, c the most.
            var tag = "Heist " + _key;
            var a = Movie(m => { m.Tags.Add(tag); m.ReleaseDate = new DateTime(2010, 5, 5); m.SeanceNumber = 5; });
            var b = Movie(m => { m.Tags.Add(tag); m.ReleaseDate = new DateTime(2010, 5, 5); m.SeanceNumber = 2; });
            var c = Movie(m => { m.Tags.Add(tag); m.ReleaseDate = new DateTime(2009, 5, 5); m.SeanceNumber = 9; });
            var provider = new MoviesByFilterProvider();

            // There are no categories, participants or note. DateTime.MinValue for both dates acts
            // as no date bound, and the tag is upper-cased, so matching is expected to ignore
            // case.
            string[] Sorted(MoviesSorterType type) =>
                provider.GetList(null, new List<string> { tag.ToUpper() }, DateTime.MinValue, DateTime.MinValue, null, null, type).Select(m => m.Name).ToArray();

            // Worked orders: None keeps creation order a, b, c. By release, c comes first and the
            // same-day a and b keep creation order. By seances: b (2), a (5), c (9). Release then
            // seances gives c, then b before a. Descending seances gives c, a, b. Descending
            // release then seances puts a (5) before b (2) and c last.
            Assert.Equal(new[] { a.Name, b.Name, c.Name }, Sorted(MoviesSorterType.None));
            Assert.Equal(new[] { c.Name, a.Name, b.Name }, Sorted(MoviesSorterType.OrderByRelease));
            Assert.Equal(new[] { b.Name, a.Name, c.Name }, Sorted(MoviesSorterType.OrderBySeanceNumber));
            Assert.Equal(new[] { c.Name, b.Name, a.Name }, Sorted(MoviesSorterType.OrderByReleaseAndSeanceNumber));
            Assert.Equal(new[] { c.Name, a.Name, b.Name }, Sorted(MoviesSorterType.OrderByDescendingSeanceNumber));
            Assert.Equal(new[] { a.Name, b.Name, c.Name }, Sorted(MoviesSorterType.OrderByDescendingReleaseAndSeance));
            // A value outside the enum raises ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => Sorted((MoviesSorterType)99));
        }

        [Fact]
        public void FilterKeepsOnlyTheMoviesMatchingEachCriterion()
        {
            var category = "Western " + _key;
            var director = "Sergio " + _key;
            var good = Movie(m =>
            {
                m.Categories.Add(new CategoryBase { Name = category });
                m.ReleaseDate = new DateTime(1966, 12, 23);
                m.SpectatorNote = 4.5;
                // The director's name has a trailing space and is searched upper-cased, so the
                // participant match is expected to ignore both.
                m.Directors.Add(new Director { FullName = director + " ", Link = "/persons/" + _key });
            });
            var poor = Movie(m => { m.Categories.Add(new CategoryBase { Name = category }); m.ReleaseDate = new DateTime(1980, 1, 1); m.SpectatorNote = 2.5; });
            var provider = new MoviesByFilterProvider();

            List<Cinema> List(DateTime start, DateTime end, List<string> participants, NoteArgumentEnity note) =>
                provider.GetList(new List<string> { category.ToUpper() }, null, start, end, participants, note, MoviesSorterType.OrderByRelease);

            // With MinValue dates and no other criterion, both westerns come back oldest release
            // first. The 1960 to 1970 range keeps only the 1966 one.
            Assert.Equal(new[] { good.Name, poor.Name }, List(DateTime.MinValue, DateTime.MinValue, null, null).Select(m => m.Name));
            Assert.Equal(new[] { good.Name }, List(new DateTime(1960, 1, 1), new DateTime(1970, 1, 1), null, null).Select(m => m.Name));
            Assert.Equal(new[] { good.Name }, List(DateTime.MinValue, DateTime.MinValue, new List<string> { director.ToUpper() }, null).Select(m => m.Name));
            // GreatThan 4 keeps the 4.5 movie and LessThan 3 keeps the 2.5 one. Equal 2 is also
            // expected to keep the 2.5 movie.
            Assert.Equal(new[] { good.Name }, List(DateTime.MinValue, DateTime.MinValue, null, new NoteArgumentEnity { Note = 4, Operator = NoteOperatorEnum.GreatThan }).Select(m => m.Name));
            Assert.Equal(new[] { poor.Name }, List(DateTime.MinValue, DateTime.MinValue, null, new NoteArgumentEnity { Note = 3, Operator = NoteOperatorEnum.LessThan }).Select(m => m.Name));
            Assert.Equal(new[] { poor.Name }, List(DateTime.MinValue, DateTime.MinValue, null, new NoteArgumentEnity { Note = 2, Operator = NoteOperatorEnum.Equal }).Select(m => m.Name));
        }

        [Fact]
        public void EqualNoteFilterKeepsAMovieNotedExactlyTheNote()
        {
            var category = "Drama " + _key;
            // The notes are 3.4, 4.0 and 2.5, and with Equal 4 only the 4.0 movie is expected
            // back.
            Movie(m => { m.Categories.Add(new CategoryBase { Name = category }); m.SpectatorNote = 3.4; });
            var four = Movie(m => { m.Categories.Add(new CategoryBase { Name = category }); m.SpectatorNote = 4.0; });
            Movie(m => { m.Categories.Add(new CategoryBase { Name = category }); m.SpectatorNote = 2.5; });

            var list = new MoviesByFilterProvider().GetList(new List<string> { category }, null, DateTime.MinValue, DateTime.MinValue, null, new NoteArgumentEnity { Note = 4, Operator = NoteOperatorEnum.Equal }, MoviesSorterType.None);

            Assert.Equal(new[] { four.Name }, list.Select(m => m.Name));
        }

        [Fact]
        public void CompleteMovieGivesEachAwardOnceWithItsImageTheMostPertinentFirst()
        {
            var movie = Movie(m =>
            {
                // The movie has one projecting day and five award entries: padded names, a
                // duplicate and an empty name.
                m.ProjectingDays.Add(DateTime.Today);
                m.Awards.Add(new AwardForFilm { Name = "Césars 2020 " });
                m.Awards.Add(new AwardForFilm { Name = " Oscars 2020" });
                m.Awards.Add(new AwardForFilm { Name = " Oscars 2020" });
                m.Awards.Add(new AwardForFilm { Name = "Lumières 2020" });
                m.Awards.Add(new AwardForFilm { Name = "" });
            });

            var complete = _container.Resolve<ICompleteMovieBuilder>().GetMovie(movie.Id);

            // The complete movie leaves ProjectingDays null. Its awards are trimmed, listed once
            // each, stripped of the empty name and ordered Oscars, Césars, Lumières.
            Assert.Null(complete.ProjectingDays);
            Assert.Equal(new[] { "Oscars 2020", "Césars 2020", "Lumières 2020" }, complete.Awards.Select(a => a.Name));
            // Lumières has no image of its own and gets the default one.
            Assert.Equal(new[] { "http://images.example/Awards/oscar.png", "http://images.example/Awards/cesar.png", "http://images.example/Awards/default.png" },
                complete.Awards.Cast<AwardForFilmWithImage>().Select(a => a.Image));
        }

        [Fact]
        public void CompleteMovieNeedsAnExistingMovie()
        {
            var builder = _container.Resolve<ICompleteMovieBuilder>();

            // An empty id raises ArgumentNullException and an unknown id raises
            // MovieNotExistException.
            Assert.Throws<ArgumentNullException>(() => builder.GetMovie(""));
            Assert.Throws<MovieNotExistException>(() => builder.GetMovie("000000000000000000000000"));
        }
    }
}
