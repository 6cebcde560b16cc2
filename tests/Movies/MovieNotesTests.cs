/*
 * Exercises the movie element noters, which let a user note either a category or an actor of a
 * movie, and checks that each note is written twice: on the noter's own copy of the movie and on
 * the movie itself. The constructor stores a fresh movie with one actor. Noter resolves the noter
 * registered under the note type's name, with the user and movie ids as overrides.
 * LikeCommentAndReply replays the same like, comment and reply sequence for both kinds of note and
 * compares the stored activity records after each step. The assertions read from fresh reloads, so
 * they see what was stored.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Activities.Models;
using Common.Core.Critics.Builders;
using Common.Core.Note.Builders;
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;
using Common.Exceptions;
using Common.Factories;
using Common.Notes;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Unity;
using Xunit;

namespace Common.Tests.Movies
{
    public class MovieNotesTests
    {
        private readonly IUnityContainer _container = UnityContainerCommon.GetContainer();
        /// <summary>
        /// Three separate users: the one who notes, one who likes and comments on the note, and one
        /// who likes that comment and answers it.
        /// </summary>
        private readonly UserConversations _noter = TestData.NewUser();
        private readonly UserConversations _fan = TestData.NewUser("Bob");
        private readonly UserConversations _other = TestData.NewUser("Cid");
        private readonly Cinema _movie;
        private readonly string _actorLink = "/persons/" + TestData.Key();

        /// <summary>
        /// The movie is saved through the updater before any test resolves a noter for its id, and
        /// its one actor carries the link that the actor notes point at.
        /// </summary>
        public MovieNotesTests()
        {
            _movie = TestData.NewMovie();
            _movie.Actors.Add(new Actor { FullName = "Lee Van " + _actorLink, Link = _actorLink });
            _container.Resolve<IMovieUpdater>().Update(_movie);
        }

        /// <summary>
        /// A null movieId falls back to the shared movie. The overrides fill the constructor
        /// arguments named noter and movieId of the registration named after the note type.
        /// </summary>
        private IMovieElementNoter Noter(ElementNoterType type, string movieId = null)
        {
            return _container.Resolve<IMovieElementNoter>(type.ToString(),
                new ParameterOverride("noter", _noter.Id), new ParameterOverride("movieId", movieId ?? _movie.Id));
        }

        private static ActivityModelType[] StoredActivities(UserConversations user)
        {
            // ToList loads the user's activity documents into memory before they are projected to
            // their types, and the array keeps the order the query returns, which the
            // exact-sequence assertions compare.
            return MongoContext.Instance.Activities.GetCollectionQuery().Where(a => a.UserId == user.Id).ToList().Select(a => a.Type).ToArray();
        }

        private MovieLiked NoterMovie()
        {
            // Single throws if the reloaded user holds no copy of the movie or more than one, so
            // this helper only suits tests that list the movie once.
            return TestData.Reload(_noter).Movies.Elements.Single(a => a.GetLink() == _movie.Link);
        }

        /// <summary>
        /// userNote and movieNote are delegates rather than values, so each call reloads the note
        /// after the step before it. like, comment and reaction are the activity types expected for
        /// the fan's like, the fan's comment and the other user's reply, and checkReaction inspects
        /// the data stored with that reply.
        /// </summary>
        private void LikeCommentAndReply(IMovieElementNoter noter, Guid noteId, Func<ElementBaseLiked> userNote, Func<EvaluatedItem> movieNote,
            ActivityModelType like, ActivityModelType comment, ActivityModelType reaction, Action<ActivityData> checkReaction)
        {
            noter.LikeNote(noteId, _fan.Id);
            Assert.Equal(new[] { _fan.Id }, userNote().Likes.Select(a => a.Liker));
            Assert.Equal(new[] { _fan.Id }, movieNote().Likes.Select(a => a.Liker));
            // Liking a note stores one activity under the liker, and the dislike at the next step
            // removes it, leaving the fan with none.
            Assert.Equal(new[] { like }, StoredActivities(_fan));

            noter.DisLikeNote(noteId, _fan.Id);
            Assert.Empty(userNote().Likes);
            Assert.Empty(movieNote().Likes);
            Assert.Empty(StoredActivities(_fan));

            // The fan comments, and the other user likes that comment and then replies to it. Both
            // copies of the note must then show the same single comment with that like and that
            // reply.
            var localComment = noter.AddCommentToNote(noteId, _fan.Id, "Spot on");
            noter.LikeComment(noteId, localComment.Id, _other.Id);
            var reply = noter.AddCommentToComment(noteId, localComment.Id, _other.Id, "Not at all");
            foreach (var copy in new[] { userNote().Comments, movieNote().Comments })
            {
                var stored = Assert.Single(copy);
                Assert.Equal("Spot on", stored.Comment);
                Assert.Equal(new[] { _other.Id }, stored.Likes.Select(a => a.Liker));
                Assert.Equal(new[] { reply.Id }, stored.Comments.Select(a => a.Id));
            }
            // The fan's only activity is now the comment, because the like was removed above. The
            // other user's only activity is the reply, so liking the comment is expected to store
            // no activity of its own.
            Assert.Equal(new[] { comment }, StoredActivities(_fan));
            Assert.Equal(new[] { reaction }, StoredActivities(_other));
            checkReaction(MongoContext.Instance.Activities.GetCollectionQuery().Single(a => a.UserId == _other.Id));

            // Removing the reply clears it from both copies and drops the other user's reaction
            // activity. Removing the comment afterwards does the same for the fan.
            noter.RemoveCommentFromComment(noteId, localComment.Id, reply.Id);
            Assert.Empty(userNote().Comments.Single().Comments);
            Assert.Empty(movieNote().Comments.Single().Comments);
            Assert.Empty(StoredActivities(_other));

            noter.RemoveCommentFromNote(noteId, localComment.Id);
            Assert.Empty(userNote().Comments);
            Assert.Empty(movieNote().Comments);
            Assert.Empty(StoredActivities(_fan));
        }

        [Fact]
        public void CategoryNoteIsGivenChangedAndLikedCommentedAndReplied()
        {
            var noter = Noter(ElementNoterType.Category);

            // A null id with a category creates a note. Passing that note's id back with no
            // category changes the same note, here from degree 3 to 4.
            var note = noter.Note(null, 3, "fun", EvaluateElementType.Comedy);
            noter.Note(note.Id, 4, "very fun");
            // The description is read back as the Comment on both copies.
            noter.AddDescriptionToNote(note.Id.Value, "Laughed all along");

            FilmItemLiked UserNote() => NoterMovie().LocalCritics.Elements.Single();
            EvaluatedItem MovieNote() => TestData.Reload(_movie).LocalCritics.EvaluateElements.Single(a => a.Type == EvaluateElementType.Comedy).Items.Single();
            Assert.Equal(EvaluateElementType.Comedy, UserNote().Type);
            Assert.Equal(note.Id, UserNote().Id);
            Assert.Equal(4, UserNote().Degree);
            Assert.Equal("Laughed all along", UserNote().Comment);
            Assert.Equal(note.Id, MovieNote().Id);
            Assert.Equal(4, MovieNote().Note);
            Assert.Equal(_noter.Id, MovieNote().Noter);
            Assert.Equal("Laughed all along", MovieNote().Comment);
            // Noting and then changing the note still leaves a single activity under the noter.
            Assert.Equal(new[] { ActivityModelType.NoteOnMovieCategory }, StoredActivities(_noter));

            // The last argument expects the reaction data to name the fan as the author of the
            // answered comment and the noter as the author of the category note.
            LikeCommentAndReply(noter, note.Id.Value, UserNote, MovieNote,
                ActivityModelType.LikeOnCategoryNote, ActivityModelType.CommentOnCategoryNote, ActivityModelType.ReactionOnCommentCategoryNote,
                a => Assert.Equal(new[] { _fan.Id, _noter.Id }, new[] { ((ReactionOnCommentCategoryData)a).CommentatorParentId, ((ReactionOnCommentCategoryData)a).CategoryNoterId }));
        }

        [Fact]
        public void ActorNoteIsGivenChangedAndLikedCommentedAndReplied()
        {
            var noter = Noter(ElementNoterType.Actor);

            // Actor notes name the actor by link. The second call changes the note to degree 5,
            // and its text is read back as the Pattern of the user's role entry.
            var note = noter.Note(null, 2, "stiff", _actorLink);
            noter.Note(note.Id, 5, "moving", _actorLink);

            RoleLiked UserNote() => NoterMovie().Roles.Single();
            // On the movie, the note is the only item in the evaluation of its only actor.
            EvaluatedItem MovieNote() => TestData.Reload(_movie).Actors.Single().EvaluateElement.Items.Single();
            Assert.Equal(_actorLink, UserNote().Person.Link);
            Assert.Equal(note.Id, UserNote().Id);
            Assert.Equal(5, UserNote().Degree);
            Assert.Equal("moving", UserNote().Pattern);
            Assert.Equal(note.Id, MovieNote().Id);
            Assert.Equal(5, MovieNote().Note);
            Assert.Equal(_noter.Id, MovieNote().Noter);
            Assert.Equal(new[] { ActivityModelType.NoteOnMovieRole }, StoredActivities(_noter));

            LikeCommentAndReply(noter, note.Id.Value, UserNote, MovieNote,
                ActivityModelType.LikeOnRoleNote, ActivityModelType.CommentOnRoleNote, ActivityModelType.ReactionOnCommentRoleNote,
                a => Assert.Equal(new[] { _fan.Id, _noter.Id }, new[] { ((ReactionOnCommentRoleNoteData)a).CommentatorParentId, ((ReactionOnCommentRoleNoteData)a).RoleNoterId }));
        }

        [Fact]
        public void NotingNeedsAnExistingNoterMovieActorAndNote()
        {
            var category = Noter(ElementNoterType.Category);
            var actor = Noter(ElementNoterType.Actor);

            // Each expected exception names the missing piece: the movie or the user behind the
            // noter, the category or actor link, the actor, or the note.
            Assert.Throws<MovieNotExistException>(() => Noter(ElementNoterType.Category, "000000000000000000000000").Note(null, 3, "p", EvaluateElementType.Comedy));
            Assert.Throws<UserNotExistException>(() => _container.Resolve<IMovieElementNoter>(ElementNoterType.Category.ToString(),
                new ParameterOverride("noter", "nobody@mail.example"), new ParameterOverride("movieId", _movie.Id)).Note(null, 3, "p", EvaluateElementType.Comedy));
            // A category note with no category, and an actor note with no actor link, are refused
            // with ArgumentException.
            Assert.Throws<ArgumentException>(() => category.Note(null, 3, "p"));
            Assert.Throws<ArgumentException>(() => actor.Note(null, 3, "p"));
            // xUnit's Assert.Throws matches the exact type, so an actor link that is not in the
            // movie and a like on an unknown note id are expected to raise plain Exception.
            Assert.Throws<Exception>(() => actor.Note(null, 3, "p", "/persons/nobody"));
            Assert.Throws<Exception>(() => category.LikeNote(Guid.NewGuid(), _fan.Id));
            var note = category.Note(null, 3, "p", EvaluateElementType.Comedy);
            // Commenting needs an existing commentator, even on an existing note.
            Assert.Throws<UserNotExistException>(() => category.AddCommentToNote(note.Id.Value, "nobody@mail.example", "Hi"));
        }

        [Fact]
        public void AnActorWithAnEmptyEvaluation_IsSummarisedThenNoted()
        {
            // The actor's evaluation is given a null item list before the movie is saved again.
            _movie.Actors[0].EvaluateElement = new EvaluatedElement { Type = EvaluateElementType.ActorGames, Items = null };
            _container.Resolve<IMovieUpdater>().Update(_movie);
            var summary = _container.Resolve<IMovieCriticsSummaryResponseBuilder>(new ParameterOverride("logger", NLog.LogManager.GetLogger("tests")));

            // With no critics, the summary has no global critic. The first actor note then creates
            // the item list, with that note as its only entry.
            Assert.Null(summary.Build(_movie.Id).GlobalCritic);
            var note = Noter(ElementNoterType.Actor).Note(null, 4, "moving", _actorLink);

            Assert.Equal(note.Id, TestData.Reload(_movie).Actors.Single().EvaluateElement.Items.Single().Id);
        }

        [Fact]
        public void AMovieTheUserListsTwice_IsNotedInItsFirstCopy()
        {
            var user = TestData.Reload(_noter);
            // The user's list gets two separate copies of the same movie, one for each status,
            // pushed straight into the user repository.
            foreach (var pattern in new[] { ElementFilmType.MustToSee, ElementFilmType.AreadySeen })
            {
                var movieLiked = _container.Resolve<IMovieLikedFactory>().Create(_movie);
                movieLiked.Pattern = pattern.ToString();
                new RepositoryUserMoviesPusher(user, movieLiked).Push();
            }

            // Only the first copy receives the note. The second keeps an empty critics list.
            var note = Noter(ElementNoterType.Category).Note(null, 4, "fun", EvaluateElementType.Comedy);

            var copies = TestData.Reload(_noter).Movies.Elements;
            Assert.Equal(note.Id, copies[0].LocalCritics.Elements.Single().Id);
            Assert.Empty(copies[1].LocalCritics.Elements);
        }

        [Fact]
        public void EvaluatedItemAdderRefusesAMissingNote()
        {
            // A null note is refused with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => _container.Resolve<IFilmEvaluatedItemAdder>().Build(new EvaluatedElement(), null));
        }

        [Fact]
        public void UserNotesOnAMovieAreReadWithTheirImagesAndOneByOne()
        {
            var category = Noter(ElementNoterType.Category).Note(null, 4, "tense", EvaluateElementType.Thriller);
            var role = Noter(ElementNoterType.Actor).Note(null, 5, "moving", _actorLink);
            var logger = new ParameterOverride("logger", NLog.LogManager.GetLogger("tests"));

            // The full response carries the movie, the user and both notes in creation order, and
            // the category note comes with the image of its category. The item builder returns a
            // single note by its id.
            var response = _container.Resolve<IUserMovieNoteBuilder>(logger).GetNoteResponse(_noter.Id, _movie.Id);
            var item = _container.Resolve<IUserMovieNoteItemBuilder>(logger).GetNoteItem(_noter.Id, _movie.Id, role.Id.Value);

            Assert.Equal(_movie.Id, response.Movie.Id);
            Assert.Equal(_noter.Id, response.User.Id);
            Assert.Equal(new[] { category.Id, role.Id }, response.Notes.Select(a => a.Id));
            var withImage = Assert.IsType<FilmItemLikedWithImage>(response.Notes[0]);
            Assert.Equal(EvaluateElementType.Thriller, withImage.Type);
            Assert.Equal("http://images.example/Categories/thriller.png", withImage.Image);
            Assert.Equal(role.Id, item.Note.Id);
            Assert.Equal(_movie.Id, item.Movie.Id);
            // A user with no notes on the movie gets null, while an unknown movie raises
            // MovieNotExistException.
            Assert.Null(_container.Resolve<IUserMovieNoteBuilder>(logger).GetNoteResponse(_fan.Id, _movie.Id));
            Assert.Throws<MovieNotExistException>(() => _container.Resolve<IUserMovieNoteBuilder>(logger).GetNoteResponse(_noter.Id, "000000000000000000000000"));
        }
    }
}
