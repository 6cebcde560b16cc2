/*
 * Pushes the same movie share, or the same notification, twice through the repository pushers. It
 * checks that the stored user holds the entry once in the matching list, with contact id, movie
 * link and state intact, and the other list empty.
 */
using Common.SharedObject.Conversations.Contacts;
using Common.Updaters.Notes;
using Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser;
using Xunit;

namespace Common.Tests.Users
{
    public class SharingTests
    {
        [Fact]
        public void ShareAMovieToAContactOnce()
        {
            var user = TestData.NewUser();
            var contact = TestData.NewUser("Friend");
            var movie = TestData.NewMovie();
            var element = new UserMoviePropaged { UserId = contact.Id, MovieUrl = movie.Link };

            new UserShareMovieRepositoryPusher(user, element, UserPropagatedItemState.sent).Push();
            // The second push uses the reloaded user, which already holds the first entry, and
            // must not add a second one.
            new UserShareMovieRepositoryPusher(TestData.Reload(user), element, UserPropagatedItemState.sent).Push();

            var stored = TestData.Reload(user).Contacts;
            var shared = Assert.Single(stored.SharedMovies);
            Assert.Equal((contact.Id, movie.Link, UserPropagatedItemState.sent), (shared.UserId, shared.MovieUrl, shared.State));
            Assert.Empty(stored.NotifiedMovies);
        }

        [Fact]
        public void NotifyAMovieToAContactOnce()
        {
            var user = TestData.NewUser();
            var contact = TestData.NewUser("Friend");
            var movie = TestData.NewMovie();
            // Contacts is null before the first push, so the pusher has to cope with a user that
            // has no contacts part.
            user.Contacts = null;
            var element = new UserMoviePropaged { UserId = contact.Id, MovieUrl = movie.Link };

            new UserNotifiedMovieRepositoryPusher(user, element, UserPropagatedItemState.received).Push();
            new UserNotifiedMovieRepositoryPusher(TestData.Reload(user), element, UserPropagatedItemState.received).Push();

            var stored = TestData.Reload(user).Contacts;
            var notified = Assert.Single(stored.NotifiedMovies);
            Assert.Equal((contact.Id, movie.Link, UserPropagatedItemState.received), (notified.UserId, notified.MovieUrl, notified.State));
            Assert.Empty(stored.SharedMovies);
        }
    }
}
