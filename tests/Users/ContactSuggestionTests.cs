/*
 * Stores a small set of users around one user: one sharing a liked tag, one sharing a watched
 * movie, a contact, a followed user and an unrelated user with an activity. It then checks that
 * the two sharers come first in the suggestions and that the user, the contact and the followed
 * user never appear.
 */
using System.Linq;
using Common.Containers;
using Common.Core.Users.Suggestions;
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;
using Common.Exceptions;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using MongoDB.Bson;
using Unity;
using Xunit;

namespace Common.Tests.Users
{
    public class ContactSuggestionTests
    {
        [Fact]
        public void SuggestsUsersSharingATagOrAMovieFirstAndNeverContactsNorFollowedUsers()
        {
            var tag = "tag-" + TestData.Key();
            var movie = TestData.NewMovie();
            var user = TestData.NewUser();
            var sameTag = TestData.NewUser("Tagger");
            var sameMovie = TestData.NewUser("Viewer");
            var contact = TestData.NewUser("Contact");
            var followed = TestData.NewUser("Followed");
            var other = TestData.NewUser("Other");
            foreach (var liker in new[] { user, sameTag, contact })
            {
                liker.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = tag, Degree = 2 });
            }
            foreach (var viewer in new[] { user, sameMovie })
            {
                viewer.Movies.Elements.Add(new MovieLiked { Movie = new FilmBase { Id = movie.Id, Link = movie.Link } });
            }
            user.Contacts.Users.Add(contact.Id);
            user.Subscribtions.Users.Subscriptions.Add(followed.Id);
            other.Activities.Add(new ActivityData());
            // The likes, contacts and subscriptions set above reach the store only for the users
            // saved in this loop.
            foreach (var item in new[] { user, sameTag, sameMovie, other })
            {
                MongoContext.Instance.UserConversationFactory.UpdateUser(item);
            }

            // Start 0 with a large count so every stored user can come back. The first two results
            // are compared after sorting, so sameTag and sameMovie may come in either order.
            var suggested = UnityContainerCommon.GetContainer().Resolve<IContactSuggestionBuilder>()
                .Suggest(user.Id, 0, 10000).Select(a => a.Id).ToList();

            Assert.Equal(new[] { sameTag.Id, sameMovie.Id }.OrderBy(a => a), suggested.Take(2).OrderBy(a => a));
            // other shares nothing with user but is still expected somewhere in the list.
            Assert.Contains(other.Id, suggested);
            Assert.DoesNotContain(user.Id, suggested);
            Assert.DoesNotContain(contact.Id, suggested);
            Assert.DoesNotContain(followed.Id, suggested);
            // An id of a user that was never stored must raise UserNotExistException.
            Assert.Throws<UserNotExistException>(() => UnityContainerCommon.GetContainer().Resolve<IContactSuggestionBuilder>()
                .Suggest(ObjectId.GenerateNewId().ToString(), 0, 10));
        }
    }
}
