/*
 * Contract returning a window of suggested users for one user id, chosen by start and offset.
 */
using Common.SharedObject.Conversations;
using System.Collections.Generic;

namespace Common.Core.Users.Suggestions
{
	public interface IContactSuggestionBuilder { 
		IEnumerable<UserConversations> Suggest(string userId, int start, int offset);
	}
}
