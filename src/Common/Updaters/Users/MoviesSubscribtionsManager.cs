/*
 * Records and removes a user's subscriptions to movies. Each public call loads the user through
 * the provider and resolves a handler bound to the user's movie subscription list. The handler
 * changes that list in memory, and then the whole user is saved through the updater. The save must
 * come after the change, because the handler only edits the loaded object.
 */
using System;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Subscribtions;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Updaters.Users
{
    public class MoviesSubscribtionsManager : ISubscribtionsManager
    {
        private readonly IUnityContainer _container;
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private readonly IMoviesProvider _moviesProvider;
        private readonly IUserSubscribtionsFactory _userSubscribtionsFactory;

        public MoviesSubscribtionsManager()
        {
            _container = UnityContainerCommon.GetContainer();
            _userProvider = _container.Resolve<IUserProvider>();
            _userUpdater = _container.Resolve<IUserUpdater>();
            _moviesProvider = _container.Resolve<IMoviesProvider>();
            _userSubscribtionsFactory = _container.Resolve<IUserSubscribtionsFactory>();
        }

        public void Subscribe(string subscriber, string subscription)
        {
            // The subscription id is checked before the user, so an empty movie id is the error
            // reported even when the subscriber is empty too.
            if (subscription.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(subscription));

            var user = GetUser(subscriber);
            var movie = _moviesProvider.GetMovieById(subscription);
            if (movie == null)
                throw new MovieNotExistException(subscription);

            // Stores the Id of the movie that was found rather than the raw argument, and the
            // handler adds it only if it is not already in the list.
            GetHandler(user).AddSubscriptions(movie.Id);
            _userUpdater.UpdateUser(user);
        }

        public void Unsubscribe(string subscriber, string subscription)
        {
            if (subscription.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(subscription));

            var user = GetUser(subscriber);

            // No movie lookup happens here, so any id is removed if present. An absent id leaves
            // the list unchanged, but the user is still saved.
            GetHandler(user).RemoveSubscriptions(subscription);
            _userUpdater.UpdateUser(user);
        }

        private UserConversations GetUser(string subscriber)
        {
            if (subscriber.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(subscriber));

            var user = _userProvider.GetUserByIdentifier(subscriber);
            if (user == null)
                throw new UserNotExistException(subscriber);

            return user;
        }

        private ISubscriptionHandler GetHandler(UserConversations user)
        {
            // Missing containers are created so the handler receives a non-null list, which its
            // constructor demands; they are persisted when the caller saves the user.
            if (user.Subscribtions == null)
                user.Subscribtions = _userSubscribtionsFactory.Create();
            if (user.Subscribtions.Movies == null)
                user.Subscribtions.Movies = new SubscribtionItems();

            return _container.Resolve<ISubscriptionHandler>(new ParameterOverride("items", user.Subscribtions.Movies));
        }
    }
}
