/*
 * Integration tests for writing, liking, commenting, listing and summarising critics on four kinds
 * of film: movie, series, season and episode. Each test creates a fresh film and fresh users
 * through TestData, acts through the nested Target helper, and then reloads the saved data. It
 * checks both the film's stored critics and the user's own copy and activities. Target hides the
 * per-kind differences: which interface to resolve, whether it is resolved by name, and which
 * series, season and episode identifiers to pass. The rules for ordering, paging, bucketing and
 * averaging are stated here only as expected values in the assertions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Critics;
using Common.Core.Critics.Builders;
using Common.Core.Critics.Models;
using Common.Core.Users.Critics;
using Common.Core.Users.Critics.Comments;
using Common.Core.Users.Critics.Likes;
using Common.Exceptions;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Common.Updaters.Movies;
using Unity;
using Xunit;

namespace Common.Tests.Critics
{
    public class CriticsTests
    {
        [Theory]
        [InlineData("Movie"), InlineData("Series"), InlineData("Season"), InlineData("Episode")]
        public void WriteACritic_StoresItOnTheFilmAndAsTheUsersCritic(string kind)
        {
            // Target.New gives a movie for "Movie" and a new series for every other kind.
            var film = Target.New(kind);
            var user = TestData.NewUser();

            var critic = film.Write(user.Id, 4, "Gripping until the end");

            var stored = Assert.Single(film.StoredCritics());
            // Comparing tuples checks id, author, note and text in one assertion, and the note is
            // compared as a double.
            Assert.Equal((critic.Id, user.Id, 4.0, "Gripping until the end"), (stored.Id, stored.Noter, stored.Note, stored.Comment));
            var own = film.UserCritic(user, critic.Id);
            Assert.Equal((4.0, "Gripping until the end"), (own.Degree, own.Comment));
            // Writing a critic is expected to record exactly one activity for its author.
            Assert.Single(TestData.Reload(user).Activities);
        }

        [Theory]
        [InlineData("Movie"), InlineData("Series"), InlineData("Season"), InlineData("Episode")]
        public void LikeACritic_AddsTheLikeToTheFilmsAndTheLikersCopy_ThenUnlikeRemovesIt(string kind)
        {
            var film = Target.New(kind);
            var owner = TestData.NewUser();
            var liker = TestData.NewUser("Bob");
            var critic = film.Write(owner.Id, 3, "Slow but fine");

            film.Like(owner.Id, critic.Id, liker.Id, true);

            // The like must appear both on the film's stored critic and in the liker's own copy of
            // that critic.
            Assert.Equal(liker.Id, Assert.Single(film.StoredCritics().Single().Likes).Liker);
            Assert.Equal(liker.Id, Assert.Single(film.UserCritic(liker, critic.Id).Likes).Liker);
            Assert.Single(TestData.Reload(liker).Activities);

            film.Like(owner.Id, critic.Id, liker.Id, false);

            Assert.Empty(film.StoredCritics().Single().Likes);
            Assert.Empty(film.UserCritic(liker, critic.Id).Likes);
            // Unliking must also remove the activity that the like created.
            Assert.Empty(TestData.Reload(liker).Activities);
        }

        [Theory]
        [InlineData("Movie"), InlineData("Series"), InlineData("Season"), InlineData("Episode")]
        public void CommentACritic_AddsTheCommentToTheFilmsAndTheCommentatorsCopy_ThenRemoveTakesItAway(string kind)
        {
            var film = Target.New(kind);
            var owner = TestData.NewUser();
            var commentator = TestData.NewUser("Bob");
            var critic = film.Write(owner.Id, 3, "Slow but fine");

            var comment = film.Comment(owner.Id, critic.Id, commentator.Id, "I disagree");

            var stored = Assert.Single(film.StoredCritics().Single().Comments);
            Assert.Equal((comment.Id, commentator.Id, "I disagree"), (stored.Id, stored.Commentator, stored.Comment));
            Assert.Equal(comment.Id, Assert.Single(film.UserCritic(commentator, critic.Id).Comments).Id);
            Assert.Single(TestData.Reload(commentator).Activities);

            // Removal takes the comment id and the critic id; the owner and commentator are not
            // passed.
            film.RemoveComment(comment.Id, critic.Id);

            Assert.Empty(film.StoredCritics().Single().Comments);
            Assert.Empty(film.UserCritic(commentator, critic.Id).Comments);
            Assert.Empty(TestData.Reload(commentator).Activities);
        }

        /// <summary>
        /// Series is not among the kinds tested here.
        /// </summary>
        [Theory]
        [InlineData("Movie"), InlineData("Season"), InlineData("Episode")]
        public void CommentAMissingCritic_ThrowsAndSavesNothingInTheCommentatorsCopy(string kind)
        {
            var film = Target.New(kind);
            var commentator = TestData.NewUser("Bob");

            // A fresh Guid matches no critic, and the owner is a brand-new user with no critics.
            Assert.ThrowsAny<Exception>(() => film.Comment(TestData.NewUser().Id, Guid.NewGuid(), commentator.Id, "Which critic?"));

            var stored = TestData.Reload(commentator);
            // Nothing may be left in either collection of the commentator's copy after the failed
            // call.
            Assert.Empty(stored.Movies.Elements);
            Assert.Empty(stored.Series.Elements);
        }

        [Theory]
        [InlineData("Season"), InlineData("Episode")]
        public void ListCritics_GivesEachAuthorWithTheirCritic(string kind)
        {
            var film = Target.New(kind);
            var ann = TestData.NewUser();
            var bob = TestData.NewUser("Bob");
            var annCritic = film.Write(ann.Id, 4, "Great");
            var bobCritic = film.Write(bob.Id, 2, "Dull");

            var critics = film.List(0, 10);

            // Both authors wrote text, and the entries come back in writing order, each with its
            // general critic as the principal one.
            Assert.Equal(new[] { ann.Id, bob.Id }, critics.Select(a => a.CriticUser.Id));
            Assert.Equal(new[] { annCritic.Id, bobCritic.Id }, critics.Select(a => a.PrincipalCritic.Critic.Id));
            Assert.All(critics, a => Assert.Equal(CriticItemType.General, a.PrincipalCritic.Type));
        }

        [Theory]
        [InlineData("Movie"), InlineData("Season"), InlineData("Episode")]
        public void SummariseCritics_GivesTheAverageAndOneBucketPerNote(string kind)
        {
            var film = Target.New(kind);
            film.Write(TestData.NewUser().Id, 5, "Masterpiece");
            film.Write(TestData.NewUser().Id, 4, null);
            film.Write(TestData.NewUser().Id, 1.5, "Boring");

            var summary = film.Summary();

            // The notes 5, 4 and 1.5 sum to 10.5, and 10.5 / 3 = 3.5. All three authors count as
            // noters, but only the two critics with text count as critics.
            Assert.Equal((3.5, 3, 2), (summary.GlobalCritic.Note, summary.GlobalCritic.NotersCount, summary.GlobalCritic.CriticsCount));
            // Buckets are named by their upper bound, so 1.5 lands in the 2.0 bucket.
            Assert.Equal(new[] { (5.0, 1), (4.0, 1), (2.0, 1) }, summary.ItemCritics.Select(a => (a.Note, a.NotersCount)));
        }

        [Fact]
        public void WriteACritic_AgainWithItsId_UpdatesIt_WithoutAnId_AddsAnother()
        {
            var film = Target.New("Movie");
            var user = TestData.NewUser();
            var first = film.Write(user.Id, 2, "Meh");

            film.Write(user.Id, 4, "Better the second time", first.Id);
            var other = film.Write(user.Id, 5, "Now a favourite");

            Assert.Equal(new[] { (first.Id, 4.0, "Better the second time"), (other.Id, 5.0, "Now a favourite") },
                film.StoredCritics().Select(a => (a.Id, a.Note, a.Comment)));
            var own = film.UserCritic(user, first.Id);
            Assert.Equal((4.0, "Better the second time"), (own.Degree, own.Comment));
            Assert.NotNull(film.UserCritic(user, other.Id));
        }

        [Fact]
        public void MissingFilmOrUser_ThrowTheirExceptions()
        {
            var movie = Target.New("Movie");
            var series = Target.New("Series");
            var user = TestData.NewUser();
            // A freshly generated ObjectId matches no stored movie, series or user.
            var unknownId = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            var container = UnityContainerCommon.GetContainer();
            var logger = new ParameterOverride("logger", NLog.LogManager.GetLogger("tests"));

            // Movie and Series handlers share one interface and are picked by registration name.
            Assert.Throws<MovieNotExistException>(() => container.Resolve<INoteCriticFilmHandler>("Movie").CriticFilm(user.Id, unknownId, null, 3, "?"));
            Assert.Throws<SeriesNotExistExeption>(() => container.Resolve<INoteCriticFilmHandler>("Series").CriticFilm(user.Id, unknownId, null, 3, "?"));
            Assert.Throws<UserNotExistException>(() => movie.Write(unknownId, 3, "?"));
            Assert.Throws<UserNotExistException>(() => series.Write(unknownId, 3, "?"));
            Assert.Throws<MovieNotExistException>(() => container.Resolve<IMovieCriticsResponseBuilder>(logger).Build(unknownId, 0, 10));
            Assert.Throws<SeasonNotExistException>(() => container.Resolve<ISeasonCriticsResponseBuilder>(logger).Build(series.Series.Id, 9, 0, 10));
            Assert.Throws<EpisodeNotExistException>(() => container.Resolve<IEpisodeCriticsSummaryResponseBuilder>(logger).Build(series.Series.Id, 1, 9));
            Assert.Throws<SeriesNotExistExeption>(() => container.Resolve<ISeriesCriticsSummaryResponseBuilder>(logger).Build(unknownId));
        }

        [Theory]
        [InlineData("Movie"), InlineData("Series")]
        public void ListCritics_OneEntryPerAuthor_AuthorsWithATextFirst_Paged(string kind)
        {
            var film = Target.New(kind);
            var ann = TestData.NewUser();
            var bob = TestData.NewUser("Bob");
            var cid = TestData.NewUser("Cid");
            // Ann gives a note with no text, and Bob writes twice.
            film.Write(ann.Id, 3, null);
            var bobFirst = film.Write(bob.Id, 4, "Great");
            film.Write(bob.Id, 5, "Even better");
            film.Write(cid.Id, 2, "Dull");

            var all = film.List(0, 10);
            var page = film.List(1, 1);

            // Authors with text come first, and Ann's text-less note comes last. Bob appears once,
            // represented by his first critic.
            Assert.Equal(new[] { bob.Id, cid.Id, ann.Id }, all.Select(a => a.CriticUser.Id));
            Assert.Equal(bobFirst.Id, all[0].PrincipalCritic.Critic.Id);
            // List(1, 1) skips one entry and returns one, so it gives the second author of the
            // full list.
            Assert.Equal(cid.Id, Assert.Single(page).CriticUser.Id);
        }

        [Fact]
        public void MovieCriticsListAndSummary_TakeInTheAuthorsOfCategoryNotes()
        {
            var film = Target.New("Movie");
            var ann = TestData.NewUser();
            var dan = TestData.NewUser("Dan");
            film.Write(ann.Id, 4, "Great");
            // The movie is reloaded so the category notes are added to the saved state before
            // Update writes it back.
            var movie = TestData.Reload(film.Movie);
            var acting = new EvaluatedElement { Type = EvaluateElementType.ActorGames };
            // Ann gets a category note alongside her general critic, while Dan gets only category
            // notes.
            acting.Items.Add(new EvaluatedItem { Id = Guid.NewGuid(), Noter = ann.Id, Note = 2 });
            acting.Items.Add(new EvaluatedItem { Id = Guid.NewGuid(), Noter = dan.Id, Note = 3 });
            var comedy = new EvaluatedElement { Type = EvaluateElementType.Comedy };
            comedy.Items.Add(new EvaluatedItem { Id = Guid.NewGuid(), Noter = dan.Id, Note = 1 });
            movie.LocalCritics.EvaluateElements.AddRange(new[] { acting, comedy });
            UnityContainerCommon.GetContainer().Resolve<IMovieUpdater>().Update(movie);

            var critics = film.List(0, 10);
            var summary = film.Summary();

            // Dan appears in the list even though he wrote no general critic.
            Assert.Equal(new[] { ann.Id, dan.Id }, critics.Select(a => a.CriticUser.Id));
            // Ann's general critic is her principal, and her acting note appears among her other
            // critics.
            Assert.Equal(CriticItemType.General, critics[0].PrincipalCritic.Type);
            Assert.Equal(EvaluateElementType.ActorGames, ((EvaluatedItemFilm)Assert.Single(critics[0].Critics).Critic).Type);
            // Dan has no principal critic, and his comedy note is placed as the second critic.
            Assert.Null(critics[1].PrincipalCritic);
            Assert.Equal(EvaluateElementType.Comedy, ((EvaluatedItemFilm)critics[1].SecondCritic.Critic).Type);
            Assert.Equal(dan.Id, Assert.Single(film.List(1, 1)).CriticUser.Id);
            // 2.5 matches the mean of all four notes, (4 + 2 + 3 + 1) / 4. Ann and Dan are each
            // counted once as noters.
            Assert.Equal((2.5, 2), (summary.GlobalCritic.Note, summary.GlobalCritic.NotersCount));
        }

        [Fact]
        public void MovieCriticsPagesOfOne_FollowTheFullList_WithTheAuthorsOfCategoryNotes()
        {
            var film = Target.New("Movie");
            UserConversations lina = TestData.NewUser("Lina"), mei = TestData.NewUser("Mei"), tomas = TestData.NewUser("Tomas"), ravi = TestData.NewUser("Ravi");
            film.Write(lina.Id, 4, "Great");
            film.Write(mei.Id, 3, "Fine");
            film.Write(tomas.Id, 2, null);
            var movie = TestData.Reload(film.Movie);
            var comedy = new EvaluatedElement { Type = EvaluateElementType.Comedy };
            // Ravi's only contribution is a category note that carries text.
            comedy.Items.Add(new EvaluatedItem { Id = Guid.NewGuid(), Noter = ravi.Id, Note = 4, Comment = "Very funny" });
            movie.LocalCritics.EvaluateElements.Add(comedy);
            UnityContainerCommon.GetContainer().Resolve<IMovieUpdater>().Update(movie);

            // Each page of size one must hold exactly one author, taken at index a of the full
            // list.
            var pages = Enumerable.Range(0, 4).Select(a => Assert.Single(film.List(a, 1)).CriticUser.Id);

            // Authors with text, including Ravi's category-only text, come before Tomas, who gave
            // a note without text.
            Assert.Equal(new[] { lina.Id, mei.Id, ravi.Id, tomas.Id }, film.List(0, 10).Select(a => a.CriticUser.Id));
            Assert.Equal(new[] { lina.Id, mei.Id, ravi.Id, tomas.Id }, pages);
        }

        [Fact]
        public void SummariseCritics_BucketsByUpperBound_CountsEachAuthorOnce_LeavesOutZeroNotes()
        {
            var film = Target.New("Series");
            var ann = TestData.NewUser();
            film.Write(ann.Id, 4, "Good");
            film.Write(ann.Id, 1, "Changed my mind");
            film.Write(TestData.NewUser().Id, 4.5, null);
            film.Write(TestData.NewUser().Id, 0, "No note, just words");
            film.Write(TestData.NewUser().Id, 3, null);

            var summary = film.Summary();

            // The expected 3.8 matches (4 + 4.5 + 3) / 3 = 3.83 rounded to one decimal. Ann counts
            // once at her note of 4, and the zero note is left out. Only Ann counts as a critic,
            // although two other critics carry text.
            Assert.Equal((3.8, 3, 1), (summary.GlobalCritic.Note, summary.GlobalCritic.NotersCount, summary.GlobalCritic.CriticsCount));
            // 4.5 rounds up into the 5.0 bucket, and Ann's later note of 1 gets no bucket.
            Assert.Equal(new[] { (5.0, 1), (4.0, 1), (3.0, 1) }, summary.ItemCritics.Select(a => (a.Note, a.NotersCount)));
            var empty = Target.New("Season").Summary();
            // A season with no critics gives a null global critic and no buckets.
            Assert.Null(empty.GlobalCritic);
            Assert.Empty(empty.ItemCritics);
        }

        /// <summary>
        /// Dispatches each operation to the right container service for Kind. Movie and Series
        /// resolve a shared interface by registration name, while Season and Episode resolve their
        /// own unnamed interfaces. Any kind other than "Movie", "Series" or "Season" takes the
        /// episode branch.
        /// </summary>
        private class Target
        {
            /// <summary>
            /// The container is fetched from UnityContainerCommon on every access instead of being
            /// stored in a field.
            /// </summary>
            private static IUnityContainer Container
            {
                get { return UnityContainerCommon.GetContainer(); }
            }

            /// <summary>
            /// Builds a new override on each access for the builders whose constructors take a
            /// "logger" parameter.
            /// </summary>
            private static ParameterOverride Logger
            {
                get { return new ParameterOverride("logger", NLog.LogManager.GetLogger("tests")); }
            }

            /// <summary>
            /// Only one of Movie and Series is set, depending on Kind.
            /// </summary>
            public string Kind;
            public Cinema Movie;
            public Series Series;

            /// <summary>
            /// Season and episode operations always use the first season and its first episode, and
            /// these throw if the series has none.
            /// </summary>
            private string SeasonId
            {
                get { return Series.Seasons[0].Id; }
            }

            private string EpisodeId
            {
                get { return Series.Seasons[0].Episodes[0].Id; }
            }

            public static Target New(string kind)
            {
                return kind == "Movie" ? new Target { Kind = kind, Movie = TestData.NewMovie() } : new Target { Kind = kind, Series = TestData.NewSeries() };
            }

            /// <summary>
            /// A null criticId writes a new critic, and an existing id updates that critic.
            /// </summary>
            public EvaluatedItem Write(string noter, double note, string text, Guid? criticId = null)
            {
                switch (Kind)
                {
                    case "Movie": return Container.Resolve<INoteCriticFilmHandler>(Kind).CriticFilm(noter, Movie.Id, criticId, note, text);
                    case "Series": return Container.Resolve<INoteCriticFilmHandler>(Kind).CriticFilm(noter, Series.Id, criticId, note, text);
                    case "Season": return Container.Resolve<ISeasonNoteCriticHandler>().CriticFilm(noter, Series.Id, SeasonId, criticId, note, text);
                    default: return Container.Resolve<IEpisodeCriticHandler>().CriticFilm(noter, Series.Id, SeasonId, EpisodeId, criticId, note, text);
                }
            }

            /// <summary>
            /// Reloads on every call so the assertions see the saved state rather than the
            /// in-memory object.
            /// </summary>
            public List<EvaluatedItem> StoredCritics()
            {
                if (Kind == "Movie")
                    return TestData.Reload(Movie).Critics;
                var series = TestData.Reload(Series);
                return Kind == "Series" ? series.Critics : Kind == "Season" ? series.Seasons[0].Critics : series.Seasons[0].Episodes[0].Critics;
            }

            public ElementBaseLiked UserCritic(UserConversations user, Guid criticId)
            {
                // The user is reloaded first so the finder works on the user's latest saved copy.
                user = TestData.Reload(user);
                switch (Kind)
                {
                    case "Movie": return Container.Resolve<IUserFilmCriticFinder>(Kind).Find(user, Movie.Id, criticId);
                    case "Series": return Container.Resolve<IUserFilmCriticFinder>(Kind).Find(user, Series.Id, criticId);
                    case "Season": return Container.Resolve<IUserSeasonCriticFinder>().Find(user, Series.Id, SeasonId, criticId);
                    default: return Container.Resolve<IUserEpisodeCriticFinder>().Find(user, Series.Id, SeasonId, EpisodeId, criticId);
                }
            }

            public void Like(string owner, Guid criticId, string liker, bool toLike)
            {
                switch (Kind)
                {
                    case "Movie": Container.Resolve<IFilmCriticLiker>(Kind).Like(owner, Movie.Id, criticId, liker, toLike); break;
                    case "Series": Container.Resolve<IFilmCriticLiker>(Kind).Like(owner, Series.Id, criticId, liker, toLike); break;
                    // Season and episode likers take the liker before the season and episode ids,
                    // unlike the film liker.
                    case "Season": Container.Resolve<ISeasonCriticLiker>().Like(owner, Series.Id, criticId, liker, SeasonId, toLike); break;
                    default: Container.Resolve<IEpisodeCriticLiker>().Like(owner, Series.Id, criticId, liker, SeasonId, EpisodeId, toLike); break;
                }
            }

            public LocalComment Comment(string owner, Guid criticId, string commentator, string text)
            {
                switch (Kind)
                {
                    case "Movie": return Container.Resolve<IFilmCriticCommentHandler>(Kind).AddComment(owner, Movie.Id, criticId, commentator, text);
                    case "Series": return Container.Resolve<IFilmCriticCommentHandler>(Kind).AddComment(owner, Series.Id, criticId, commentator, text);
                    case "Season": return Container.Resolve<ISeasonCriticCommentHandler>().AddComment(owner, Series.Id, SeasonId, criticId, commentator, text);
                    default: return Container.Resolve<IEpisodeCriticCommentHandler>().AddComment(owner, Series.Id, SeasonId, EpisodeId, criticId, commentator, text);
                }
            }

            public void RemoveComment(Guid id, Guid criticId)
            {
                switch (Kind)
                {
                    case "Movie": Container.Resolve<IFilmCriticCommentHandler>(Kind).Remove(id, Movie.Id, criticId); break;
                    case "Series": Container.Resolve<IFilmCriticCommentHandler>(Kind).Remove(id, Series.Id, criticId); break;
                    case "Season": Container.Resolve<ISeasonCriticCommentHandler>().Remove(id, Series.Id, SeasonId, criticId); break;
                    default: Container.Resolve<IEpisodeCriticCommentHandler>().Remove(id, Series.Id, SeasonId, EpisodeId, criticId); break;
                }
            }

            /// <summary>
            /// start is the index of the first entry and offset is the number of entries. Season
            /// and episode builders take the numbers 1 and 1, and the tests rely on these naming
            /// the same season and episode that SeasonId and EpisodeId point to.
            /// </summary>
            public List<FullCriticResponse> List(int start, int offset)
            {
                switch (Kind)
                {
                    case "Movie": return Container.Resolve<IMovieCriticsResponseBuilder>(Logger).Build(Movie.Id, start, offset);
                    case "Series": return Container.Resolve<ISeriesCriticsReponseBuilder>(Logger).Build(Series.Id, start, offset);
                    case "Season": return Container.Resolve<ISeasonCriticsResponseBuilder>(Logger).Build(Series.Id, 1, start, offset);
                    default: return Container.Resolve<IEpisodeCriticsResponseBuilder>(Logger).Build(Series.Id, 1, 1, start, offset);
                }
            }

            public CriticsSummaryResponse Summary()
            {
                switch (Kind)
                {
                    // Season and episode summaries also address the season and episode by number
                    // rather than by id.
                    case "Movie": return Container.Resolve<IMovieCriticsSummaryResponseBuilder>(Logger).Build(Movie.Id);
                    case "Series": return Container.Resolve<ISeriesCriticsSummaryResponseBuilder>(Logger).Build(Series.Id);
                    case "Season": return Container.Resolve<ISeasonCriticsSummaryResponseBuilder>(Logger).Build(Series.Id, 1);
                    default: return Container.Resolve<IEpisodeCriticsSummaryResponseBuilder>(Logger).Build(Series.Id, 1, 1);
                }
            }
        }
    }
}
