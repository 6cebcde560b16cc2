/*
 * Resolves the named ISubscribtionsManager registrations "Users" and "Movies", taken from the
 * enum's ToString. It checks that subscribing and unsubscribing update the stored lists and that
 * unknown ids throw.
 */
using Common.Containers;
using Common.Exceptions;
using Common.Updaters.Users;
using MongoDB.Bson;
using Unity;
using Xunit;

namespace Common.Tests.Users
{
    public class SubscriptionsTests
    {
        [Fact]
        public void SubscribeAndUnsubscribeToAUser()
        {
            var manager = UnityContainerCommon.GetContainer().Resolve<ISubscribtionsManager>(SubscribtionsManagerType.Users.ToString());
            var fan = TestData.NewUser();
            var star = TestData.NewUser("Star");

            // The star is named by email the first time and by id the second. One entry is
            // expected on each side: the star's id in the fan's Subscriptions and the fan's id in
            // the star's Subscribers.
            manager.Subscribe(fan.Id, star.Email);
            manager.Subscribe(fan.Id, star.Id);
            Assert.Equal(new[] { star.Id }, TestData.Reload(fan).Subscribtions.Users.Subscriptions);
            Assert.Equal(new[] { fan.Id }, TestData.Reload(star).Subscribtions.Users.Subscribers);

            // The fan is named by email here; both lists must end empty.
            manager.Unsubscribe(fan.Email, star.Id);
            Assert.Empty(TestData.Reload(fan).Subscribtions.Users.Subscriptions);
            Assert.Empty(TestData.Reload(star).Subscribtions.Users.Subscribers);
            Assert.Throws<UserNotExistException>(() => manager.Subscribe(fan.Id, ObjectId.GenerateNewId().ToString()));
        }

        [Fact]
        public void SubscribeAndUnsubscribeToAMovie()
        {
            var manager = UnityContainerCommon.GetContainer().Resolve<ISubscribtionsManager>(SubscribtionsManagerType.Movies.ToString());
            var fan = TestData.NewUser();
            var movie = TestData.NewMovie();

            manager.Subscribe(fan.Id, movie.Id);
            Assert.Equal(new[] { movie.Id }, TestData.Reload(fan).Subscribtions.Movies.Subscriptions);
            // A movie subscription must not touch the user subscriptions list.
            Assert.Empty(TestData.Reload(fan).Subscribtions.Users.Subscriptions);

            manager.Unsubscribe(fan.Id, movie.Id);
            Assert.Empty(TestData.Reload(fan).Subscribtions.Movies.Subscriptions);
            // An unknown movie id throws MovieNotExistException, and an unknown user with a real
            // movie throws UserNotExistException.
            Assert.Throws<MovieNotExistException>(() => manager.Subscribe(fan.Id, ObjectId.GenerateNewId().ToString()));
            Assert.Throws<UserNotExistException>(() => manager.Subscribe(ObjectId.GenerateNewId().ToString(), movie.Id));
        }
    }
}
