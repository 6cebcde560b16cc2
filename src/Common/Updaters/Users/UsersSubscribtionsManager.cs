/*
 * Maintains subscription links between two users in both directions. Subscribe adds the target
 * user's Id to the subscriber's subscriptions and adds the subscriber's Id to the target's
 * subscribers; Unsubscribe removes both entries. Both users are loaded and checked before either
 * is changed, so an empty or unknown id leaves both records untouched. The two saves are separate
 * calls, so a failure on the second leaves the first already written.
 */
using System;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Subscribtions;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Updaters.Users
{
    public class UsersSubscribtionsManager : ISubscribtionsManager
    {
        private readonly IUnityContainer _container;
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private readonly IUserSubscribtionsFactory _userSubscribtionsFactory;

        public UsersSubscribtionsManager()
        {
            _container = UnityContainerCommon.GetContainer();
            _userProvider = _container.Resolve<IUserProvider>();
            _userUpdater = _container.Resolve<IUserUpdater>();
            _userSubscribtionsFactory = _container.Resolve<IUserSubscribtionsFactory>();
        }

        public void Subscribe(string subscriber, string subscription)
        {
            var subscriberUser = GetUser(subscriber, nameof(subscriber));
            // Passing the parameter name lets the ArgumentNullException name the argument that was
            // empty.
            var subscriptionUser = GetUser(subscription, nameof(subscription));

            GetHandler(subscriberUser).AddSubscriptions(subscriptionUser.Id);
            GetHandler(subscriptionUser).AddSubscriber(subscriberUser.Id);

            _userUpdater.UpdateUser(subscriberUser);
            _userUpdater.UpdateUser(subscriptionUser);
        }

        public void Unsubscribe(string subscriber, string subscription)
        {
            var subscriberUser = GetUser(subscriber, nameof(subscriber));
            var subscriptionUser = GetUser(subscription, nameof(subscription));

            GetHandler(subscriberUser).RemoveSubscriptions(subscriptionUser.Id);
            // Removal tolerates either entry being absent, so unsubscribing a pair that never
            // subscribed still saves both users unchanged.
            GetHandler(subscriptionUser).RemoveSubscriber(subscriberUser.Id);

            _userUpdater.UpdateUser(subscriberUser);
            _userUpdater.UpdateUser(subscriptionUser);
        }

        private UserConversations GetUser(string userid, string name)
        {
            if (userid.IsNullOrEmpty())
                throw new ArgumentNullException(name);

            var user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new UserNotExistException(userid);

            return user;
        }

        private ISubscriptionHandler GetHandler(UserConversations user)
        {
            if (user.Subscribtions == null)
                user.Subscribtions = _userSubscribtionsFactory.Create();
            // Uses the Users item set, which is separate from the Movies set, so the same handler
            // type serves both kinds of subscription.
            if (user.Subscribtions.Users == null)
                user.Subscribtions.Users = new SubscribtionItems();

            return _container.Resolve<ISubscriptionHandler>(new ParameterOverride("items", user.Subscribtions.Users));
        }
    }
}
