/*
 * Checks IUserProvider lookups by id, email and phone number. It also checks contact listing, the
 * query for complete users and their ranking by activity count, and that IUserUpdater saves
 * changes and rejects null.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.Providers.Users;
using Common.Updaters.Users;
using Unity;
using Xunit;

namespace Common.Tests.Users
{
    public class UserProviderTests
    {
        [Fact]
        public void GetUserByIdentifierReachesTheUserByIdEmailOrPhone()
        {
            var provider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
            var user = TestData.NewUser();
            // A random eight-digit suffix keeps the phone number apart from other stored users;
            // the user is saved before the lookups.
            user.PhoneNumber = "+33 6 " + new Random().Next(10000000, 99999999);
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);

            Assert.Equal(user.Id, provider.GetUserByIdentifier(user.Id).Id);
            // The email is upper-cased, so the lookup must ignore case. An unknown email gives
            // null, and a string that is neither id, email nor phone throws NotSupportedException.
            Assert.Equal(user.Id, provider.GetUserByIdentifier(user.Email.ToUpper()).Id);
            Assert.Equal(user.Id, provider.GetUserByIdentifier(user.PhoneNumber).Id);
            Assert.Null(provider.GetUserByIdentifier($"nobody.{TestData.Key()}@mail.example"));
            Assert.Throws<NotSupportedException>(() => provider.GetUserByIdentifier("not an identifier"));
        }

        [Fact]
        public void GetUserContactsReturnsTheContactsButNotTheUser()
        {
            var provider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
            var user = TestData.NewUser();
            var first = TestData.NewUser("Bea");
            var second = TestData.NewUser("Carl");
            TestData.NewUser("Dan");
            // The user's own id is in the contact list and must be left out; Dan is stored but is
            // not a contact. The contacts are changed only in memory and passed as the object.
            user.Contacts.Users.AddRange(new[] { first.Id, user.Id, second.Id });

            var contacts = provider.GetUserContacts(user).Select(a => a.Id).ToList();

            Assert.Equal(new[] { first.Id, second.Id }.OrderBy(a => a), contacts.OrderBy(a => a));
            Assert.Equal(2, provider.GetUsers(new[] { user.Id, second.Id }).Count);
        }

        [Fact]
        public void CompleteUsersAreThoseWithNamesAndAPhotoTheMostActiveFirst()
        {
            var provider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
            var noPhoto = TestData.NewUser();
            var quiet = TestData.NewUser();
            var active = TestData.NewUser();
            // quiet and active get a photo and noPhoto does not; only active gets an activity.
            quiet.Photo = active.Photo = "me.jpg";
            active.Activities.Add(new Common.Datas.CollectionFactories.Activities.ActivityData());
            MongoContext.Instance.UserConversationFactory.UpdateUser(quiet);
            MongoContext.Instance.UserConversationFactory.UpdateUser(active);

            var complete = provider.GetCompleteUsers().Select(a => a.Id).ToList();
            Assert.Contains(quiet.Id, complete);
            Assert.DoesNotContain(noPhoto.Id, complete);

            // Ranking the complete users must put active before quiet. The first user of all must
            // have the highest activity count among complete users.
            var ranked = provider.GetUsers(0, complete.Count).Select(a => a.Id).ToList();
            Assert.True(ranked.IndexOf(active.Id) < ranked.IndexOf(quiet.Id));
            Assert.Equal(provider.GetCompleteUsers().ToList().Max(a => a.Activities.Count), provider.GetUsers(0, 1).Single().Activities.Count);
        }

        [Fact]
        public void UpdateUserSavesTheUser()
        {
            var updater = UnityContainerCommon.GetContainer().Resolve<IUserUpdater>();
            var user = TestData.NewUser();
            user.FirstName = "Eve";
            user.Photo = "eve.jpg";

            updater.UpdateUser(user);

            var stored = TestData.Reload(user);
            Assert.Equal("Eve", stored.FirstName);
            Assert.Equal("eve.jpg", stored.Photo);
            // A null user must throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => updater.UpdateUser(null));
        }
    }
}
