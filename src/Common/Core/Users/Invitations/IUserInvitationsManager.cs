/*
 * Contract over the invitations a user sends, each named by a user identifier string:
 * AddNewInvitation records a new one, and UpdateUserInvitedStatus sets its progress to a
 * UserInvitedProgressType value.
 */
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Contacts;

namespace Common.Core.Users.Invitations
{
	public interface IUserInvitationsManager
    {
        void AddNewInvitation(UserConversations user, string userIdentifier);
        void UpdateUserInvitedStatus(UserConversations user, string userIdentifier, UserInvitedProgressType type);
    }
}
