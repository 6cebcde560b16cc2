/*
 * Finds a tracking record by the owning user's id and replaces records by their own document Id.
 */
using System.Linq;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.Users
{
    public class UserTrackingCollectionFactory : CollectionFactory<UserTracking>
    {
        public UserTrackingCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public UserTracking GetUserById(string userId)
        {
            return GetCollectionQuery().FirstOrDefault(a => a.UserId == userId);
        }

        public void Update(UserTracking user)
        {
            // The Id must come from a loaded or inserted record, or the replace matches nothing.
            Collection.ReplaceOne(Builders<UserTracking>.Filter.Eq(a => a.Id, user.Id), user);
        }
    }
}
