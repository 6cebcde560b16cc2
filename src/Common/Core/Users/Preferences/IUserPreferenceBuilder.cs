/*
 * Void contract applying a labelled preference with an integer degree to a user object.
 */
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Preferences
{
	public interface IUserPreferenceBuilder
    {
        void Build(UserConversations user, string label, int degree);
    }
}
