/*
 * Contract taking a UserConversations user and returning one of the same type, leaving the kind of
 * reduction to implementations.
 */
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Reducers
{

	public interface IUserDataReducer
	{
		UserConversations GetUser	(UserConversations user);
	}
}
