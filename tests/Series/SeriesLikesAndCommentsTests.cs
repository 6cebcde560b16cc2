/*
 * Integration tests for likes and comments on a series, a season and an episode. Each action is
 * checked in up to four places: the stored series tree, the user's own SeriesLiked copy, the
 * activities embedded in the reloaded user, and the separate activities collection. Likers and
 * comment handlers are resolved from the Unity container, and the series-level ones are picked by
 * a registration name built from an enum value. Each test undoes what it added and checks that
 * every place is emptied again.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;
using Common.Exceptions;
using Common.SharedObject.Conversations;
using Common.Updaters._Series.Seasons;
using Common.Updaters._Series.Seasons.Episodes;
using Common.Updaters.Comments;
using Common.Updaters.Likers;
using MongoDB.Bson;
using Unity;
using Xunit;

namespace Common.Tests._Series
{
    public class SeriesLikesAndCommentsTests
    {
        private static readonly IUnityContainer Container = UnityContainerCommon.GetContainer();

        /// <summary>
        /// Queries the activities collection directly for the user. ToList runs the query before
        /// OfType, so the derived-type filter is applied in memory.
        /// </summary>
        private static bool StoredActivity<T>(string userId) where T : ActivityData
        {
            return MongoContext.Instance.Activities.GetCollectionQuery().Where(a => a.UserId == userId).ToList().OfType<T>().Any();
        }

        /// <summary>
        /// Returns the user's single entry for the series. That entry holds the user's copies of
        /// likes and comments at the series, season and episode levels.
        /// </summary>
        private static SeriesLiked Copy(UserConversations user, string seriesId)
        {
            return TestData.Reload(user).Series.Elements.Single(a => a.Series.Id == seriesId);
        }

        [Fact]
        public void SeriesIsLikedThenUnliked()
        {
            var user = TestData.NewUser();
            var series = TestData.NewSeries();
            // The series liker is a named registration, and the name is the enum member's text.
            var liker = Container.Resolve<IEntityLiker>(EntityLikerType.Series.ToString());

            // One Like call writes to the series, to the user's copy, to the user's activities and
            // to the activities collection, as the four assertions below check.
            liker.Like(user.Id, series.Id);
            Assert.Equal(user.Id, TestData.Reload(series).Likes.Single().Liker);
            Assert.Equal(user.Id, Copy(user, series.Id).Likes.Single().Liker);
            Assert.Single(TestData.Reload(user).Activities.OfType<LikeOnSeriesData>(), a => a.SeriesId == series.Id);
            Assert.True(StoredActivity<LikeOnSeriesData>(user.Id));

            // Dislike reverses each of those four writes.
            liker.Dislike(user.Id, series.Id);
            Assert.Empty(TestData.Reload(series).Likes);
            Assert.Empty(Copy(user, series.Id).Likes);
            Assert.Empty(TestData.Reload(user).Activities.OfType<LikeOnSeriesData>());
            Assert.False(StoredActivity<LikeOnSeriesData>(user.Id));
        }

        [Fact]
        public void SeasonAndEpisodeAreLikedThenUnliked()
        {
            var user = TestData.NewUser();
            var series = TestData.NewSeries();
            var season = series.Seasons[0];
            var episode = season.Episodes[0];

            // The season and episode likers take a bool, where true likes and false unlikes.
            Container.Resolve<ISeasonLiker>().Like(user.Id, series.Id, season.Id, true);
            Container.Resolve<IEpisodeLiker>().Like(user.Id, series.Id, season.Id, episode.Id, true);
            var stored = TestData.Reload(series).Seasons[0];
            Assert.Equal(user.Id, stored.Likes.Single().Liker);
            Assert.Equal(user.Id, stored.Episodes[0].Likes.Single().Liker);
            // The user's copy nests the episode entry under its season entry, and each level keeps
            // its own likes.
            var seasonCopy = Copy(user, series.Id).SeasonLikeds.Single();
            Assert.Equal(season.Id, seasonCopy.Season.Id);
            Assert.Single(seasonCopy.Likes);
            Assert.Equal(episode.Id, seasonCopy.EpisodeLikeds.Single().Episode.Id);
            Assert.Single(seasonCopy.EpisodeLikeds.Single().Likes);
            var activities = TestData.Reload(user).Activities;
            Assert.Single(activities.OfType<LikeOnSeasonData>(), a => a.SeasonId == season.Id);
            Assert.Single(activities.OfType<LikeOnEpisodeData>(), a => a.EpisodeId == episode.Id);

            Container.Resolve<ISeasonLiker>().Like(user.Id, series.Id, season.Id, false);
            Container.Resolve<IEpisodeLiker>().Like(user.Id, series.Id, season.Id, episode.Id, false);
            stored = TestData.Reload(series).Seasons[0];
            Assert.Empty(stored.Likes);
            Assert.Empty(stored.Episodes[0].Likes);
            // After unliking, the user's season entry is still there but its likes list is empty.
            Assert.Empty(Copy(user, series.Id).SeasonLikeds.Single().Likes);
            // Neither like type may remain among the user's embedded activities, and the next two
            // lines check the activities collection.
            Assert.DoesNotContain(TestData.Reload(user).Activities, a => a is LikeOnSeasonData || a is LikeOnEpisodeData);
            Assert.False(StoredActivity<LikeOnSeasonData>(user.Id));
            Assert.False(StoredActivity<LikeOnEpisodeData>(user.Id));
        }

        [Fact]
        public void LikingAMissingSeriesSeasonOrUserThrows()
        {
            var user = TestData.NewUser();
            var series = TestData.NewSeries();
            var liker = Container.Resolve<ISeasonLiker>();
            var unknown = ObjectId.GenerateNewId().ToString();

            // Each unknown id gets its own exception type: series, then season, then user.
            Assert.Throws<SeriesNotExistExeption>(() => liker.Like(user.Id, unknown, series.Seasons[0].Id, true));
            Assert.Throws<SeasonNotExistException>(() => liker.Like(user.Id, series.Id, unknown, true));
            Assert.Throws<UserNotExistException>(() => liker.Like(unknown, series.Id, series.Seasons[0].Id, true));
            // None of the failed calls left a like on the season.
            Assert.Empty(TestData.Reload(series).Seasons[0].Likes);
        }

        [Fact]
        public void SeriesCommentIsRepliedThenRemovedWithTheUsersCopy()
        {
            var author = TestData.NewUser();
            var replier = TestData.NewUser("Bob");
            var series = TestData.NewSeries();
            // The series comment handler is also a named registration keyed by the enum text.
            var handler = Container.Resolve<IEntityCommentHandler>(EntityCommentHandlerType.Series.ToString());

            var comment = handler.AddComment(author.Id, series.Id, "Gripping from the first minute");
            // AddCommentToComment takes the series id first and the replier's id after the parent
            // comment id. This order differs from AddComment.
            var reply = handler.AddCommentToComment(series.Id, comment.Id, replier.Id, "Agreed");
            Assert.Equal(reply.Id, TestData.Reload(series).Comments.Single().Comments.Single().Id);
            // The reply appears under the parent comment in the author's copy, that is, the copy
            // of the user who wrote the comment being answered.
            Assert.Equal(reply.Id, Copy(author, series.Id).Comments.Single().Comments.Single().Id);
            Assert.Single(TestData.Reload(author).Activities.OfType<CommentOnSeriesData>(), a => a.CommentId == comment.Id);

            // RemoveCommentFromComment takes the reply id, then the parent id, then the series id.
            handler.RemoveCommentFromComment(reply.Id, comment.Id, series.Id);
            Assert.Empty(TestData.Reload(series).Comments.Single().Comments);
            Assert.Empty(Copy(author, series.Id).Comments.Single().Comments);

            // Removing the parent comment also drops the author's CommentOnSeriesData, both
            // embedded and in the activities collection.
            handler.Remove(comment.Id, series.Id);
            Assert.Empty(TestData.Reload(series).Comments);
            Assert.Empty(Copy(author, series.Id).Comments);
            Assert.Empty(TestData.Reload(author).Activities.OfType<CommentOnSeriesData>());
            Assert.False(StoredActivity<CommentOnSeriesData>(author.Id));
        }

        [Fact]
        public void SeasonAndEpisodeCommentsAreRepliedThenRemovedWithTheUsersCopy()
        {
            var author = TestData.NewUser();
            var replier = TestData.NewUser("Bob");
            var series = TestData.NewSeries();
            var season = series.Seasons[0];
            var episode = season.Episodes[0];
            var seasonHandler = Container.Resolve<ISeasonCommentHandler>();
            var episodeHandler = Container.Resolve<IEpisodeCommentHandler>();

            // The season handler takes the series and season ids before the author, and the
            // episode handler adds the episode id.
            var onSeason = seasonHandler.AddComment(series.Id, season.Id, author.Id, "A strong season");
            var seasonReply = seasonHandler.AddCommentToComment(series.Id, season.Id, onSeason.Id, replier.Id, "Yes");
            var onEpisode = episodeHandler.AddComment(series.Id, season.Id, episode.Id, author.Id, "What a pilot");
            var episodeReply = episodeHandler.AddCommentToComment(series.Id, season.Id, episode.Id, onEpisode.Id, replier.Id, "Indeed");
            var storedSeason = TestData.Reload(series).Seasons[0];
            Assert.Equal(seasonReply.Id, storedSeason.Comments.Single().Comments.Single().Id);
            Assert.Equal(episodeReply.Id, storedSeason.Episodes[0].Comments.Single().Comments.Single().Id);
            // Season and episode comments are copied into the author's season entry and into the
            // episode entry nested under it.
            var seasonCopy = Copy(author, series.Id).SeasonLikeds.Single();
            Assert.Equal(seasonReply.Id, seasonCopy.Comments.Single().Comments.Single().Id);
            Assert.Equal(episodeReply.Id, seasonCopy.EpisodeLikeds.Single().Comments.Single().Comments.Single().Id);
            var activities = TestData.Reload(author).Activities;
            Assert.Single(activities.OfType<CommentOnSeasonData>(), a => a.CommentId == onSeason.Id);
            Assert.Single(activities.OfType<CommentOnEpisodeData>(), a => a.CommentId == onEpisode.Id);

            // The removal methods take the reply and parent ids first, followed by the path of ids
            // down to the season or episode.
            seasonHandler.RemoveCommentFromComment(seasonReply.Id, onSeason.Id, series.Id, season.Id);
            episodeHandler.RemoveCommentFromComment(episodeReply.Id, onEpisode.Id, series.Id, season.Id, episode.Id);
            seasonCopy = Copy(author, series.Id).SeasonLikeds.Single();
            Assert.Empty(seasonCopy.Comments.Single().Comments);
            Assert.Empty(seasonCopy.EpisodeLikeds.Single().Comments.Single().Comments);

            // Removing the parent comments empties the stored season and episode and the author's
            // copies, and drops both comment activity types.
            seasonHandler.Remove(onSeason.Id, series.Id, season.Id);
            episodeHandler.Remove(onEpisode.Id, series.Id, season.Id, episode.Id);
            storedSeason = TestData.Reload(series).Seasons[0];
            Assert.Empty(storedSeason.Comments);
            Assert.Empty(storedSeason.Episodes[0].Comments);
            seasonCopy = Copy(author, series.Id).SeasonLikeds.Single();
            Assert.Empty(seasonCopy.Comments);
            Assert.Empty(seasonCopy.EpisodeLikeds.Single().Comments);
            Assert.DoesNotContain(TestData.Reload(author).Activities, a => a is CommentOnSeasonData || a is CommentOnEpisodeData);
        }

        [Fact]
        public void ReplyingToAMissingCommentThrowsAndRemovingOneIsIgnored()
        {
            var user = TestData.NewUser();
            var series = TestData.NewSeries();
            var handler = Container.Resolve<IEntityCommentHandler>(EntityCommentHandlerType.Series.ToString());
            var comment = handler.AddComment(user.Id, series.Id, "Hello");

            // Replying to an unknown comment id must throw exactly System.Exception, since
            // Assert.Throws does not accept subclasses.
            Assert.Throws<Exception>(() => handler.AddCommentToComment(series.Id, Guid.NewGuid(), user.Id, "Hello?"));
            // Removing an unknown comment id does not throw and leaves the existing comment as it
            // was.
            handler.Remove(Guid.NewGuid(), series.Id);
            var stored = TestData.Reload(series).Comments.Single();
            Assert.Equal(comment.Id, stored.Id);
            Assert.Empty(stored.Comments);
        }
    }
}
