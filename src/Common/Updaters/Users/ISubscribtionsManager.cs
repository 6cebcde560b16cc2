/*
 * Declares subscribe and unsubscribe between two identifiers, and an enumeration separating user
 * and movie subscriptions.
 */
namespace Common.Updaters.Users
{
    public interface ISubscribtionsManager
    {
        void Subscribe(string subscriber, string subscription);
        void Unsubscribe(string subscriber, string subscription);
    }

    public enum SubscribtionsManagerType
    {
        Users,
        Movies
    }
}
