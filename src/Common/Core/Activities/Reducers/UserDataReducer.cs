/*
 * Copies id, names, email and photo of a user into a new UserConversations; other source
 * properties are not carried, and null input throws.
 */
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Reducers
{
	public class UserDataReducer : IUserDataReducer
	{
		public UserConversations GetUser(UserConversations user)
		{
			return new UserConversations
				{
					Id = user.Id,
					Name = user.Name,
					FirstName = user.FirstName,
					LastName = user.LastName,
					Email = user.Email,
					Photo = user.Photo
				};
		}
	}
}
