/*
 * Adds a like activity on an entity; removal by item and liker ids is inherited.
 */
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Activities
{
    public interface ILikeOnEntityActivityUpdater : ILikeOnItemActivityUpdater
    {
        void Add(string entityId, string  likerId);
    }
}
