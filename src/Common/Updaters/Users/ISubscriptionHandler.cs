/*
 * Contract adding or removing a contact on either side of a subscription: as subscriber or as
 * subscription.
 */
namespace Common.Updaters.Users
{
    public interface ISubscriptionHandler
    {
        void AddSubscriber(string contact);
        void RemoveSubscriber(string contact);
        void AddSubscriptions(string contact);
        void RemoveSubscriptions(string contact);
    }
}
