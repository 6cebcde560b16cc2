/*
 * Suggests contacts for a user, either from explicit categories, tags and movies or from the user
 * id alone.
 */
using Common.SharedObject;
using Common.SharedObject.Conversations;
using System.Collections.Generic;

namespace Common.Providers.Users
{
    public interface IContactSuggestionProvider
    {
        IEnumerable<UserConversations> Suggest(string userid, List<string> categories, List<string> tags, List<string> movies);

        IEnumerable<UserConversations> Suggest(string userid);
    }
}
