/*
 * Records and updates the invitations a user has sent, stored in the user's Contacts.InvitedUsers
 * list keyed by identifier. Both methods validate input, change the in-memory user, then persist
 * the whole user through the IUserUpdater resolved at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Contacts;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Invitations
{
    public class UserInvitationsManager:IUserInvitationsManager
    {
        private readonly IUserUpdater _userUpdater;

        public UserInvitationsManager()
        {
            _userUpdater = UnityContainerCommon.GetContainer().Resolve<IUserUpdater>();
        }

        public void AddNewInvitation(UserConversations user, string userIdentifier)
        {
            #region Check params

            if (user == null)
                throw new ArgumentNullException(nameof(user));

            if (userIdentifier.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(userIdentifier));

            if (user.Contacts == null)
                throw new ArgumentNullException(nameof(user.Contacts));

            // Adding is the only path that creates this list; updating a status requires it to
            // exist already.
            if (user.Contacts.InvitedUsers == null)
                user.Contacts.InvitedUsers = new List<UserInvitedItem>();

            #endregion

            // String != is ordinal, so an identifier already present is not added again, yet the
            // user is still saved below.
            if (user.Contacts.InvitedUsers.TrueForAll(a => a.UserIdentifier != userIdentifier))
                user.Contacts.InvitedUsers.Add(
                    new UserInvitedItem() { UserIdentifier = userIdentifier, Type = UserInvitedProgressType.Invited});

            _userUpdater.UpdateUser(user);
        }

        public void UpdateUserInvitedStatus(UserConversations user, string userIdentifier, UserInvitedProgressType type)
        {
            #region Check params

            if (user == null)
                throw new ArgumentNullException(nameof(user));

            if (userIdentifier.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(userIdentifier));

            if (user.Contacts == null)
                throw new ArgumentNullException(nameof(user.Contacts));

            if (user.Contacts.InvitedUsers == null)
                throw new ArgumentNullException(nameof(user.Contacts.InvitedUsers));

            #endregion
            
            // SingleOrDefault throws InvalidOperationException if two entries share the
            // identifier; a missing entry is reported as ArgumentNullException below.
            var invited = user.Contacts.InvitedUsers.SingleOrDefault(a => a.UserIdentifier == userIdentifier);
            if(invited == null)
                throw new ArgumentNullException(nameof(invited));

            // Any status may be set, including back to Invited.
            invited.Type = type;
            _userUpdater.UpdateUser(user);
        }
    }
}
