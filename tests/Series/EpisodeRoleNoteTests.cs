/*
 * Integration tests for IEpisodeRoleHandler, which notes an actor's role in an episode. Each test
 * first saves a series whose first episode has one actor. It then notes, likes and comments on
 * that role and checks the stored series, the user's own role copy and the user's activities. A
 * note is created using the actor's Link, but likes, comments and removals take the actor's Id, so
 * both values are read from the same Actor object. Reading back through TestData.Reload checks
 * what was written to storage, not what the handler returned.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core._Series.Episodes.Notes;
using Common.Datas.CollectionFactories.Activities;
using Common.Exceptions;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Common.Updaters._Series;
using MongoDB.Bson;
using Unity;
using Xunit;

namespace Common.Tests._Series
{
    public class EpisodeRoleNoteTests
    {
        private static readonly IUnityContainer Container = UnityContainerCommon.GetContainer();

        /// <summary>
        /// Builds the actor from a stored person and saves the series through ISeriesUpdater. The
        /// episode changed here only in memory, so the update writes it back before any handler
        /// reads the series.
        /// </summary>
        private static SharedObject.ESeries.Series NewSeriesWithActor()
        {
            var person = TestData.NewPerson();
            var series = TestData.NewSeries();
            series.Seasons[0].Episodes[0].Actors.Add(new Actor { Id = person.Id, FullName = person.FullName, Link = person.Link });
            Container.Resolve<ISeriesUpdater>().Update(series);
            return series;
        }

        private static EvaluatedItem StoredNote(SharedObject.ESeries.Series series, Guid noteId)
        {
            // Role notes live on the actor's own EvaluateElement, not among the episode's category
            // critics. Actors[0] is the single actor added by NewSeriesWithActor.
            return TestData.Reload(series).Seasons[0].Episodes[0].Actors[0].EvaluateElement.Items.Single(a => a.Id == noteId);
        }

        private static RoleLiked UsersRole(UserConversations user, SharedObject.ESeries.Series series)
        {
            // Requires exactly one series entry, season, episode and role in the user's copy.
            return TestData.Reload(user).Series.Elements.Single(a => a.Series.Id == series.Id).SeasonLikeds.Single()
                .EpisodeLikeds.Single().Roles.Single();
        }

        [Fact]
        public void EpisodeActorIsNotedDescribedAndLiked()
        {
            var owner = TestData.NewUser();
            var liker = TestData.NewUser("Bob");
            var series = NewSeriesWithActor();
            string seasonId = series.Seasons[0].Id, episodeId = series.Seasons[0].Episodes[0].Id;
            var actor = series.Seasons[0].Episodes[0].Actors[0];
            var handler = Container.Resolve<IEpisodeRoleHandler>();

            // A null id creates the note, and the actor is identified by its Link in this call.
            var note = handler.Note(owner.Id, series.Id, seasonId, episodeId, actor.Link, null, 4, "moving");
            handler.AddDescription(owner.Id, series.Id, seasonId, episodeId, actor.Link, note.Id.Value, "Best in the cast");

            var stored = StoredNote(series, note.Id.Value);
            Assert.Equal(owner.Id, stored.Noter);
            Assert.Equal(4, stored.Note);
            Assert.Equal("Best in the cast", stored.Comment);
            var copy = UsersRole(owner, series);
            Assert.Equal(note.Id, copy.Id);
            // The copy records which actor was noted by the actor's Id, not its Link.
            Assert.Equal(actor.Id, copy.Actor.Id);
            Assert.Equal("Best in the cast", copy.Comment);
            Assert.Single(TestData.Reload(owner).Activities.OfType<NoteOnEpisodeRoleData>(), a => a.RoleNote == note.Id);

            // From here on the actor is passed by Id.
            handler.Like(owner.Id, series.Id, seasonId, episodeId, actor.Id, note.Id.Value, liker.Id, true);
            Assert.Equal(liker.Id, StoredNote(series, note.Id.Value).Likes.Single().Liker);
            // The like activity belongs to the liker and points back to the note's author through
            // RoleNoterId.
            Assert.Single(TestData.Reload(liker).Activities.OfType<LikeOnEpisodeRoleNoteData>(), a => a.RoleNote == note.Id && a.RoleNoterId == owner.Id);

            handler.Like(owner.Id, series.Id, seasonId, episodeId, actor.Id, note.Id.Value, liker.Id, false);
            Assert.Empty(StoredNote(series, note.Id.Value).Likes);
            Assert.Empty(TestData.Reload(liker).Activities.OfType<LikeOnEpisodeRoleNoteData>());
        }

        [Fact]
        public void EpisodeActorNoteIsCommentedRepliedThenBothRemoved()
        {
            var owner = TestData.NewUser();
            var commentator = TestData.NewUser("Bob");
            var replier = TestData.NewUser("Carl");
            var series = NewSeriesWithActor();
            string seasonId = series.Seasons[0].Id, episodeId = series.Seasons[0].Episodes[0].Id;
            var actor = series.Seasons[0].Episodes[0].Actors[0];
            var handler = Container.Resolve<IEpisodeRoleHandler>();
            // Only the new note's id is kept, and the comment calls below pass it with the owner's
            // and the actor's ids.
            var noteId = handler.Note(owner.Id, series.Id, seasonId, episodeId, actor.Link, null, 4, "moving").Id.Value;

            var comment = handler.Comment(owner.Id, series.Id, seasonId, episodeId, actor.Id, noteId, commentator.Id, "Overplayed");
            // The reply is nested under the comment it names, so the note keeps a single top-level
            // comment.
            var reply = handler.CommentToComment(owner.Id, series.Id, seasonId, episodeId, actor.Id, noteId, comment.Id, replier.Id, "Not at all");
            var stored = StoredNote(series, noteId);
            Assert.Equal(comment.Id, stored.Comments.Single().Id);
            Assert.Equal(reply.Id, stored.Comments.Single().Comments.Single().Id);
            Assert.Equal(comment.Id, UsersRole(commentator, series).Comments.Single().Id);
            // The replier's copy holds the parent comment, found by its id, with the reply under
            // it.
            Assert.Equal(reply.Id, UsersRole(replier, series).Comments.Single(a => a.Id == comment.Id).Comments.Single().Id);
            Assert.Single(TestData.Reload(commentator).Activities.OfType<CommentOnEpisodeRoleNoteData>(), a => a.CommentId == comment.Id);

            handler.RemoveCommentFromComment(owner.Id, series.Id, seasonId, episodeId, actor.Id, noteId, comment.Id, reply.Id);
            // The same reply is removed a second time. The call must not throw, and the assertions
            // below show the same result as a single removal.
            handler.RemoveCommentFromComment(owner.Id, series.Id, seasonId, episodeId, actor.Id, noteId, comment.Id, reply.Id);
            Assert.Empty(StoredNote(series, noteId).Comments.Single().Comments);
            Assert.Empty(UsersRole(replier, series).Comments.Single().Comments);

            // RemoveComment takes no user id. It clears the parent comment from the note and from
            // the commentator's copy, and drops the commentator's comment activity.
            handler.RemoveComment(series.Id, seasonId, episodeId, actor.Id, noteId, comment.Id);
            Assert.Empty(StoredNote(series, noteId).Comments);
            Assert.Empty(UsersRole(commentator, series).Comments);
            Assert.Empty(TestData.Reload(commentator).Activities.OfType<CommentOnEpisodeRoleNoteData>());
        }

        [Fact]
        public void AMissingLikerOrCommentatorIsTheUserReported()
        {
            var owner = TestData.NewUser();
            var series = NewSeriesWithActor();
            string seasonId = series.Seasons[0].Id, episodeId = series.Seasons[0].Episodes[0].Id;
            var actor = series.Seasons[0].Episodes[0].Actors[0];
            var unknown = ObjectId.GenerateNewId().ToString();
            var handler = Container.Resolve<IEpisodeRoleHandler>();
            // An empty description is accepted when the note is created.
            var noteId = handler.Note(owner.Id, series.Id, seasonId, episodeId, actor.Link, null, 4, "").Id.Value;

            var onLike = Assert.Throws<UserNotExistException>(() => handler.Like(owner.Id, series.Id, seasonId, episodeId, actor.Id, noteId, unknown, true));
            var onComment = Assert.Throws<UserNotExistException>(() => handler.Comment(owner.Id, series.Id, seasonId, episodeId, actor.Id, noteId, unknown, "Hi"));
            // Both messages must contain the unknown id, so the exception names the missing liker
            // or commentator rather than the note owner.
            Assert.Contains(unknown, onLike.Message);
            Assert.Contains(unknown, onComment.Message);
            // An unknown series is reported as SeriesNotExistExeption even though the actor link
            // is valid.
            Assert.Throws<SeriesNotExistExeption>(() => handler.Note(owner.Id, unknown, seasonId, episodeId, actor.Link, null, 4, ""));
        }
    }
}
