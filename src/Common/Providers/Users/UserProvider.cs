/*
 * Looks up user conversation records through the shared MongoContext factory. It covers contacts
 * of a user, users by id, paged or complete-profile users, and single users by id, email, phone
 * number or external login. Identifier lookup resolves validators from the Unity container to
 * decide which field to search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.Datas.CollectionFactories;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using MongoDB.Bson;
using MongoDB.Driver;
using Unity;
using Evrifen.Service.Utilities;
using System.Linq.Expressions;
using Common.Containers;

namespace Common.Providers.Users
{
    public class UserProvider : IUserProvider
    {
        public IList<UserConversations> GetUserContacts(UserConversations user)
        {
            // The user's own id is removed before loading, so they never appear among their own
            // contacts. Contacts and Contacts.Users must be non-null.
            return MongoContext.Instance.UserConversationFactory.GetUsersAsContact(user.Contacts.Users.Where(a => a != user.Id).ToList());
        }

        public IList<UserConversations> GetUsers(IEnumerable<string> userids)
        {
            return MongoContext.Instance.UserConversationFactory.GetUsersByIds(userids);
        }

        public IList<UserConversations> GetUsers(int start, int offset)
        {
            // All complete users are loaded, then ordered by activity count and paged in memory.
            // Every complete user therefore needs a non-null Activities list.
            return (from a in GetCompleteUsers().ToList() orderby a.Activities.Count descending select a).Skip(start).Take(offset).ToList();
        }

        public IQueryable<UserConversations> GetCompleteUsers()
        {
            // A user counts as complete only when name, first name, last name and photo are all
            // non-empty. The result stays a query, so callers can add filters before it runs.
            return MongoContext.Instance.UserConversationFactory.GetCollectionQuery().Where(a => !string.IsNullOrEmpty(a.Name) && !string.IsNullOrEmpty(a.FirstName) && !string.IsNullOrEmpty(a.LastName) && !string.IsNullOrEmpty(a.Photo));
        }

        public IList<UserConversations> GetAllUsers()
        {
            return MongoContext.Instance.UserConversationFactory.GetItems();
        }

        public UserConversations GetUserByIdentifier(string identifier)
        {
            var container = UnityContainerCommon.GetContainer();

            // The order of checks matters: an ObjectId string is tried first, then email, then
            // phone number. The first check that accepts the identifier decides which field is
            // searched.
            if (Utility.IsObjectId(identifier))
            {
                return MongoContext.Instance.UserConversationFactory.GetUserByUserId(identifier);
            }
            else if (container.Resolve<IValidator>(ValidatorType.Emails.ToString()).IsValid(identifier))
            {
                return MongoContext.Instance.UserConversationFactory.GetUserByEmail(identifier);
            }
            else if (container.Resolve<IValidator>(ValidatorType.PhoneNumber.ToString()).IsValid(identifier))
            {
                return MongoContext.Instance.UserConversationFactory.GetUserByPhoneNumber(identifier);
            }
            else
            {
                // An identifier matching none of the three forms raises NotSupportedException.
                throw new NotSupportedException(nameof(identifier));
            }
        }

        public UserConversations GetUserByExternalAuthId(ExternalAuthProvider provider, string id)
        {
            var collection = MongoContext.Instance.UserConversationFactory.GetCollectionQuery();
            // A branch can match only when the provider argument selects it and that provider's
            // stored authentication id equals id.
            Expression<Func<UserConversations, bool>> exp =
                    (a) =>
                    a.Authentications != null &&
                    (provider == ExternalAuthProvider.Facebook && a.Authentications.FacebookAuthentication != null && a.Authentications.FacebookAuthentication.Id == id) ||
                    (provider == ExternalAuthProvider.Google && a.Authentications.GoogleAuthentication != null && a.Authentications.GoogleAuthentication.Id == id) ||
                    (provider == ExternalAuthProvider.Outlook && a.Authentications.OutlookAuthentication != null && a.Authentications.OutlookAuthentication.Id == id) ||
                    (provider == ExternalAuthProvider.Twitter && a.Authentications.TwitterAuthentication != null && a.Authentications.TwitterAuthentication.Id == id);

            // Returns null when nothing matches and throws if more than one user carries the same
            // external id.
            return collection.SingleOrDefault(exp);
        }
    }
}
