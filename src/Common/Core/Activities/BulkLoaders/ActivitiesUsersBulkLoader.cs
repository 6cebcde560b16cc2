/*
 * Fetches the users for a batch of activities in a single provider call, then answers per-id
 * lookups from that list in memory.
 */
using Common.Containers;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace Common.Core.Activities.BulkLoaders
{
    public class ActivitiesUsersBulkLoader : IActivitiesBulkLoader
    {
        private readonly IUserProvider _userProvider;
        private List<UserConversations> _users;

        public ActivitiesUsersBulkLoader()
        {
            _userProvider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
        }

        public Models.ActivityEntityType Type
        {
            get { return Models.ActivityEntityType.User; }
        }

        public IActivitiesBulkLoader Load(IEnumerable<string> userids)
        {
            // Duplicate ids are removed, and the provider's sequence is copied into a list so that
            // later lookups do not enumerate it again. Load must run before either lookup.
            _users = _userProvider.GetUsers(userids.Distinct()).ToList();
            return this;
        }

        public IActivityEntityItem GetEntityItem(string entityId)
        {
            return _users.Find(a => a.Id == entityId);
        }

        public IEnumerable<IActivityEntityItem> GetEntityItems(IEnumerable<string> entities)
        {
            // The filter is deferred and runs when the caller enumerates; results keep the loaded
            // list's order, not the order of the requested ids.
            return _users.Where(a => entities.Any(b => a.Id == b));
        }
    }
}
