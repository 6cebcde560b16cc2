/*
 * Reads and replaces user documents by id, email, phone number or a batch of ids. Single lookups
 * return null when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Conversations;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.Users
{
    public class UserConversationCollectionFactory : CollectionFactory<UserConversations>
    {
        public UserConversationCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public UserConversations GetUserByUserId(string userId)
        {
            return GetCollectionQuery().FirstOrDefault(a => a.Id == userId);
        }

        public UserConversations GetUserByEmail(string email)
        {
            // The email comparison ignores case because both sides are lowered.
            return GetCollectionQuery().FirstOrDefault(a => a.Email.ToLower() == email.ToLower());
        }

        public UserConversations GetUserByPhoneNumber(string phoneNumber)
        {
            return GetCollectionQuery().FirstOrDefault(a => a.PhoneNumber == phoneNumber);
        }

        public List<UserConversations> GetUsersByIds(IEnumerable<string> userIds)
        {
            return GetCollectionQuery().Where(a => userIds.Contains(a.Id)).ToList();
        }

        public List<UserConversations> GetUsersAsContact(List<string> userIds)
        {
            // Same query as GetUsersByIds.
            return GetUsersByIds(userIds);
        }

        public void UpdateUser(UserConversations user)
        {
            // Replaces the whole user document by Id, with no insert when the Id is absent.
            Collection.ReplaceOne(Builders<UserConversations>.Filter.Eq(a => a.Id, user.Id), user);
        }
    }
}
