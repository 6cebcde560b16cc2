/*
 * Retrieves UserConversations records: a user's contacts, users by ids or by page, all users, or
 * one user by identifier or by external auth id.
 */
using Common.SharedObject.Conversations;
using System.Collections.Generic;
using System.Linq;

namespace Common.Providers.Users
{
    public interface IUserProvider
    {
        IList<UserConversations> GetUserContacts(UserConversations user);

        IList<UserConversations> GetUsers(IEnumerable<string> userids);

        IList<UserConversations> GetUsers(int start, int offset);

        /// <summary>
        /// Returns IQueryable rather than IList, so filters a caller adds can run in the query
        /// provider instead of in memory.
        /// </summary>
        IQueryable<UserConversations> GetCompleteUsers();

        IList<UserConversations> GetAllUsers();

        UserConversations GetUserByIdentifier(string identifier);

        UserConversations GetUserByExternalAuthId(ExternalAuthProvider provider, string id);
    }
}
