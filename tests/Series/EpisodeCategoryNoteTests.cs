/*
 * Integration tests for the handler that notes one category of an episode (Comedy here). Each test
 * resolves IEpisodeCategoryHandler from the shared Unity container and acts on new users and a new
 * series from TestData. It then reloads from storage and checks three places: the note stored on
 * the series' first episode, the user's own copy in their series, season and episode tree, and the
 * user's activity list. The helpers expect exactly one matching entry at each level, so their
 * Single calls fail if a handler writes a duplicate.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core._Series.Episodes.Notes;
using Common.Datas.CollectionFactories.Activities;
using Common.Exceptions;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using MongoDB.Bson;
using Unity;
using Xunit;

namespace Common.Tests._Series
{
    public class EpisodeCategoryNoteTests
    {
        /// <summary>
        /// One container serves every test in the class, and each test resolves its handlers from
        /// it.
        /// </summary>
        private static readonly IUnityContainer Container = UnityContainerCommon.GetContainer();

        /// <summary>
        /// Reads the note back from storage instead of trusting the handler's return value. Single
        /// on the Comedy element and on the id fails if the note is missing or was stored twice.
        /// </summary>
        private static EvaluatedItem StoredNote(SharedObject.ESeries.Series series, Guid noteId)
        {
            return TestData.Reload(series).Seasons[0].Episodes[0].LocalCritics.EvaluateElements
                .Single(a => a.Type == EvaluateElementType.Comedy).Items.Single(a => a.Id == noteId);
        }

        /// <summary>
        /// The chain of Single calls requires the user's copy to hold exactly one entry for this
        /// series, one season, one episode and one Comedy element.
        /// </summary>
        private static FilmItemLiked UsersCategory(UserConversations user, SharedObject.ESeries.Series series)
        {
            return TestData.Reload(user).Series.Elements.Single(a => a.Series.Id == series.Id).SeasonLikeds.Single()
                .EpisodeLikeds.Single().LocalCritics.Elements.Single(a => a.Type == EvaluateElementType.Comedy);
        }

        [Fact]
        public void EpisodeCategoryIsNotedDescribedAndLiked()
        {
            var owner = TestData.NewUser();
            var liker = TestData.NewUser("Bob");
            var series = TestData.NewSeries();
            string seasonId = series.Seasons[0].Id, episodeId = series.Seasons[0].Episodes[0].Id;
            var handler = Container.Resolve<IEpisodeCategoryHandler>();

            // A null note id creates a new note. The returned item carries the generated Id that
            // every later call passes back.
            var note = handler.Note(owner.Id, series.Id, seasonId, episodeId, null, 3, "light", EvaluateElementType.Comedy);
            // Passing the existing id updates that note instead of adding one. The degree goes
            // from 3 to 4, and StoredNote still finds a single item.
            handler.Note(owner.Id, series.Id, seasonId, episodeId, note.Id, 4, "light", EvaluateElementType.Comedy);
            // The description ends up in Comment on both the stored note and the user's copy. The
            // degree is left at 4.
            handler.AddDescription(owner.Id, series.Id, seasonId, episodeId, note.Id.Value, "Very funny");

            var stored = StoredNote(series, note.Id.Value);
            Assert.Equal(owner.Id, stored.Noter);
            Assert.Equal(4, stored.Note);
            Assert.Equal("Very funny", stored.Comment);
            var copy = UsersCategory(owner, series);
            // The user's copy shares the note's Id and exposes the note value as Degree.
            Assert.Equal(note.Id, copy.Id);
            Assert.Equal(4, copy.Degree);
            Assert.Equal("Very funny", copy.Comment);
            // Updating the note did not add a second activity: exactly one
            // NoteOnEpisodeCategoryData matches this note and episode.
            Assert.Single(TestData.Reload(owner).Activities.OfType<NoteOnEpisodeCategoryData>(), a => a.CategoryNoteId == note.Id && a.EpisodeId == episodeId);

            // Like takes the note owner's id and the liker's id. The activity is recorded on the
            // liker and points back to the owner through CategoryNoterId.
            handler.Like(owner.Id, series.Id, seasonId, episodeId, note.Id.Value, liker.Id, true);
            Assert.Equal(liker.Id, StoredNote(series, note.Id.Value).Likes.Single().Liker);
            Assert.Single(TestData.Reload(liker).Activities.OfType<LikeOnEpisodeCategoryNoteData>(), a => a.CategoryNoteId == note.Id && a.CategoryNoterId == owner.Id);

            // false withdraws the like, so both the stored like and the liker's activity must be
            // gone.
            handler.Like(owner.Id, series.Id, seasonId, episodeId, note.Id.Value, liker.Id, false);
            Assert.Empty(StoredNote(series, note.Id.Value).Likes);
            Assert.Empty(TestData.Reload(liker).Activities.OfType<LikeOnEpisodeCategoryNoteData>());
        }

        [Fact]
        public void NotingACategoryAfterLikingANoteOnIt_NotesTheUsersOwnCopy()
        {
            var owner = TestData.NewUser();
            var liker = TestData.NewUser("Bob");
            var series = TestData.NewSeries();
            string seasonId = series.Seasons[0].Id, episodeId = series.Seasons[0].Episodes[0].Id;
            var handler = Container.Resolve<IEpisodeCategoryHandler>();
            // The liker first likes the owner's note and then notes the same category; this sets
            // up the case the test name describes.
            var ownerNote = handler.Note(owner.Id, series.Id, seasonId, episodeId, null, 4, "light", EvaluateElementType.Comedy);
            handler.Like(owner.Id, series.Id, seasonId, episodeId, ownerNote.Id.Value, liker.Id, true);

            var note = handler.Note(liker.Id, series.Id, seasonId, episodeId, null, 2, "flat", EvaluateElementType.Comedy);
            handler.AddDescription(liker.Id, series.Id, seasonId, episodeId, note.Id.Value, "Not my humour");

            // The liker's own copy must hold the liker's note (its id, degree 2 and description),
            // not the owner's note that was liked.
            var copy = UsersCategory(liker, series);
            // The tuples compare all three fields in one assertion, with the degree compared as
            // 2.0.
            Assert.Equal((note.Id, 2.0, "Not my humour"), (copy.Id, copy.Degree, copy.Comment));
            var stored = StoredNote(series, note.Id.Value);
            // The stored item for the new id belongs to the liker. The owner's note and the
            // liker's note are therefore separate items in the same Comedy element.
            Assert.Equal((liker.Id, "Not my humour"), (stored.Noter, stored.Comment));
        }

        [Fact]
        public void EpisodeCategoryNoteIsCommentedRepliedThenBothRemoved()
        {
            var owner = TestData.NewUser();
            var commentator = TestData.NewUser("Bob");
            var replier = TestData.NewUser("Carl");
            var series = TestData.NewSeries();
            string seasonId = series.Seasons[0].Id, episodeId = series.Seasons[0].Episodes[0].Id;
            var handler = Container.Resolve<IEpisodeCategoryHandler>();
            var noteId = handler.Note(owner.Id, series.Id, seasonId, episodeId, null, 4, "light", EvaluateElementType.Comedy).Id.Value;

            // The comment is stored on the note and copied into the commentator's own category
            // entry. The owner's id is still passed to locate the note.
            var comment = handler.Comment(owner.Id, series.Id, seasonId, episodeId, noteId, commentator.Id, "Not that funny");
            // A reply names the parent comment's id and is nested under that comment, not added at
            // the note's top level.
            var reply = handler.CommentToComment(owner.Id, series.Id, seasonId, episodeId, noteId, comment.Id, replier.Id, "It is");
            var stored = StoredNote(series, noteId);
            Assert.Equal(comment.Id, stored.Comments.Single().Id);
            Assert.Equal(reply.Id, stored.Comments.Single().Comments.Single().Id);
            Assert.Equal(comment.Id, UsersCategory(commentator, series).Comments.Single().Id);
            // The replier's copy holds the parent comment, found by its id, with the reply nested
            // under it.
            Assert.Equal(reply.Id, UsersCategory(replier, series).Comments.Single(a => a.Id == comment.Id).Comments.Single().Id);
            Assert.Single(TestData.Reload(commentator).Activities.OfType<CommentOnEpisodeCategoryNoteData>(), a => a.CommentId == comment.Id);

            // Removing the reply leaves the parent comment in place, both on the note and in the
            // replier's copy.
            handler.RemoveCommentFromComment(owner.Id, series.Id, seasonId, episodeId, noteId, comment.Id, reply.Id);
            Assert.Empty(StoredNote(series, noteId).Comments.Single().Comments);
            Assert.Empty(UsersCategory(replier, series).Comments.Single().Comments);

            // RemoveComment takes no user id. Removing the parent clears it from the note, from
            // the commentator's copy and from the commentator's activities.
            handler.RemoveComment(series.Id, seasonId, episodeId, noteId, comment.Id);
            Assert.Empty(StoredNote(series, noteId).Comments);
            Assert.Empty(UsersCategory(commentator, series).Comments);
            Assert.Empty(TestData.Reload(commentator).Activities.OfType<CommentOnEpisodeCategoryNoteData>());
        }

        [Fact]
        public void NotingForAMissingUserOrSeriesThrows()
        {
            var user = TestData.NewUser();
            var series = TestData.NewSeries();
            string seasonId = series.Seasons[0].Id, episodeId = series.Seasons[0].Episodes[0].Id;
            // A newly generated ObjectId string is a well-formed id that matches no stored user or
            // series.
            var unknown = ObjectId.GenerateNewId().ToString();
            var handler = Container.Resolve<IEpisodeCategoryHandler>();

            // An unknown noter gives UserNotExistException and an unknown series gives
            // SeriesNotExistExeption. Assert.Throws requires each to be that exact type.
            Assert.Throws<UserNotExistException>(() => handler.Note(unknown, series.Id, seasonId, episodeId, null, 3, "", EvaluateElementType.Comedy));
            Assert.Throws<SeriesNotExistExeption>(() => handler.Note(user.Id, unknown, seasonId, episodeId, null, 3, "", EvaluateElementType.Comedy));
            var noteId = handler.Note(user.Id, series.Id, seasonId, episodeId, null, 3, "", EvaluateElementType.Comedy).Id.Value;
            // Here the unknown id is the liker or the commentator, while the owner and the note
            // exist, so the user check also covers the acting user.
            Assert.Throws<UserNotExistException>(() => handler.Like(user.Id, series.Id, seasonId, episodeId, noteId, unknown, true));
            Assert.Throws<UserNotExistException>(() => handler.Comment(user.Id, series.Id, seasonId, episodeId, noteId, unknown, "Hi"));
        }
    }
}
