/*
 * Covers account creation: storing a prebuilt user, refusing null or already stored users, and
 * external sign-in. In external sign-in, a second provider for the same email is expected to join
 * the first user rather than create another. Saved state is read back through the Mongo factory or
 * IUserProvider.
 */
using System;
using Common.Containers;
using Common.Datas;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.Updaters.Accounts;
using Unity;
using Xunit;

namespace Common.Tests.Users
{
    public class AccountsTests
    {
        [Fact]
        public void CreateAccountStoresTheNewUser()
        {
            var email = $"new.{TestData.Key()}@mail.example";
            // Constructed from first name, last name, email and two byte arrays. The test expects
            // the name joined as "Nina Moss" and the first array stored as PasswordHash.
            var user = new UserConversations("Nina", "Moss", email, new byte[] { 1 }, new byte[] { 2 });

            UnityContainerCommon.GetContainer().Resolve<IAccountBuilder>().CreateAccount(user);

            var stored = MongoContext.Instance.UserConversationFactory.GetUserByEmail(email);
            Assert.Equal(user.Id, stored.Id);
            Assert.Equal("Nina Moss", stored.Name);
            Assert.Equal(new byte[] { 1 }, stored.PasswordHash);
        }

        [Fact]
        public void CreateAccountRefusesAUserThatHasAnId()
        {
            var builder = UnityContainerCommon.GetContainer().Resolve<IAccountBuilder>();

            Assert.Throws<ArgumentNullException>(() => builder.CreateAccount(null));
            // TestData.NewUser has already been added, so it carries an Id.
            // Assert.Throws<Exception> requires exactly the base Exception type, not a subclass.
            Assert.Throws<Exception>(() => builder.CreateAccount(TestData.NewUser()));
        }

        [Fact]
        public void ExternalSignInCreatesTheUserThenAddsTheNextProviderToTheSameEmail()
        {
            var container = UnityContainerCommon.GetContainer();
            var builder = container.Resolve<IExternalAuthenticationBuilder>();
            var provider = container.Resolve<IUserProvider>();
            var email = $"ext.{TestData.Key()}@mail.example";
            var googleId = TestData.Key();
            var facebookId = TestData.Key();

            // The second call reuses the email with a Facebook id. The user id must stay the same
            // and both external ids must lead to it. An id looked up under a provider it was never
            // registered with (Twitter) gives null.
            builder.CreateAccount(ExternalAuthProvider.Google, googleId, "Omar", "Lee", email, null, null);
            var created = provider.GetUserByIdentifier(email);
            builder.CreateAccount(ExternalAuthProvider.Facebook, facebookId, "Omar", "Lee", email, null, null);

            var user = provider.GetUserByIdentifier(email);
            Assert.Equal(created.Id, user.Id);
            Assert.Equal("Omar Lee", user.Name);
            Assert.Equal(googleId, user.Authentications.GoogleAuthentication.Id);
            Assert.Equal(ExternalAuthProvider.Facebook, user.Authentications.FacebookAuthentication.Provider);
            Assert.Equal(user.Id, provider.GetUserByExternalAuthId(ExternalAuthProvider.Facebook, facebookId).Id);
            Assert.Equal(user.Id, provider.GetUserByExternalAuthId(ExternalAuthProvider.Google, googleId).Id);
            Assert.Null(provider.GetUserByExternalAuthId(ExternalAuthProvider.Twitter, googleId));
        }
    }
}
