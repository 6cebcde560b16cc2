/*
 * Contract answering with a bool whether a user's tags pass validation.
 */
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Tags
{
	public interface IUserTagsValidator
	{
		bool Validate(UserConversations user);
	}
}
