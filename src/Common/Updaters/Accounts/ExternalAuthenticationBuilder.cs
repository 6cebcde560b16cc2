/*
 * Links a Facebook, Google, Outlook or Twitter login to a user and saves it. The user is looked up
 * by email, and a new one is built from the given names and password data if none is found. The
 * provider's authentication record is set on that user. A user with an id is then updated, and one
 * without goes to IAccountBuilder for creation.
 */
using Common.Containers;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Updaters.Accounts
{
    public class ExternalAuthenticationBuilder : IExternalAuthenticationBuilder
    {
        private readonly IExternalAuthFactory _externalAuthFactory;
        private readonly IAccountBuilder _accountBuilder;
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;

        /// <summary>
        /// All four dependencies are resolved from the shared Unity container, so they must be
        /// registered before this class is constructed.
        /// </summary>
        public ExternalAuthenticationBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _externalAuthFactory = container.Resolve<IExternalAuthFactory>();
            _accountBuilder = container.Resolve<IAccountBuilder>();
            _userProvider = container.Resolve<IUserProvider>();
            _userUpdater = container.Resolve<IUserUpdater>();
        }

        public void CreateAccount(ExternalAuthProvider provider, string externalId, string firstName, string lastName, string email, byte[] passwordHash
            , byte[] passwordSalt)
        { 
            // An existing user keeps its own names and password data; the passed values are used
            // only for a new user.
            var user = _userProvider.GetUserByIdentifier(email) ?? new UserConversations(firstName, lastName, email, passwordHash, passwordSalt);
            if (user.Authentications == null) user.Authentications = new ExternalAuthentications();
            // A provider value outside these four cases sets nothing, but the user is still saved
            // below.
            switch (provider)
            {
                case ExternalAuthProvider.Facebook:
                    user.Authentications.FacebookAuthentication = _externalAuthFactory.Create(provider, externalId);
                    break;
                case ExternalAuthProvider.Google:
                    user.Authentications.GoogleAuthentication = _externalAuthFactory.Create(provider, externalId);
                    break;
                case ExternalAuthProvider.Outlook:
                    user.Authentications.OutlookAuthentication = _externalAuthFactory.Create(provider, externalId);
                    break;
                case ExternalAuthProvider.Twitter:
                    user.Authentications.TwitterAuthentication = _externalAuthFactory.Create(provider, externalId);
                    break;
            }
            if (!Utility.IsNullOrEmpty(user.Id))
            {
                _userUpdater.UpdateUser(user);
            }
            else
            {
                _accountBuilder.CreateAccount(user);
            }
        }
    }
}
