/*
 * Base for finders that look up a liked element by movie url and id within one user, given either
 * directly or loaded by identifier through the container's IUserProvider.
 */
using Common.Containers;
using Common.Providers.Users;
using Unity;

namespace Common.SharedObject.Conversations
{
    public abstract class ItemLikedFinder : IItemLikedFinder
    {
        protected readonly UserConversations User;

        protected ItemLikedFinder(string identifier)
        {
            User = UnityContainerCommon.GetContainer().Resolve<IUserProvider>().GetUserByIdentifier(identifier);
        }

        protected ItemLikedFinder(UserConversations user)
        {
            User = user;
        }

        public abstract ElementBaseLiked Find(string movieUrl, System.Guid elementId);
    }
}
