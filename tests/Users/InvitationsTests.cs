/*
 * Checks that an invitation is stored once per contact identifier in the order added and can later
 * be marked Registered. It also checks that a missing user, an empty identifier or an unknown
 * invitation throws ArgumentNullException.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Users.Invitations;
using Common.SharedObject.Conversations.Contacts;
using Unity;
using Xunit;

namespace Common.Tests.Users
{
    public class InvitationsTests
    {
        [Fact]
        public void InviteOnceThenMarkTheContactRegistered()
        {
            var manager = UnityContainerCommon.GetContainer().Resolve<IUserInvitationsManager>();
            var user = TestData.NewUser();
            var contact = $"friend.{TestData.Key()}@mail.example";

            manager.AddNewInvitation(user, contact);
            // The same email twice must give one entry; a phone number is accepted as an
            // identifier too.
            manager.AddNewInvitation(user, contact);
            manager.AddNewInvitation(user, "+33 6 12 34 56 78");
            // Updates a reloaded user so it holds the stored invitations. Afterwards the email
            // entry is Registered and the phone entry stays Invited.
            manager.UpdateUserInvitedStatus(TestData.Reload(user), contact, UserInvitedProgressType.Registered);

            var invited = TestData.Reload(user).Contacts.InvitedUsers;
            Assert.Equal(new[] { contact, "+33 6 12 34 56 78" }, invited.Select(a => a.UserIdentifier));
            Assert.Equal(new[] { UserInvitedProgressType.Registered, UserInvitedProgressType.Invited }, invited.Select(a => a.Type).ToArray());
        }

        [Fact]
        public void InvitationsRefuseMissingUsersIdentifiersAndUnknownInvitations()
        {
            var manager = UnityContainerCommon.GetContainer().Resolve<IUserInvitationsManager>();
            var user = TestData.NewUser();

            Assert.Throws<ArgumentNullException>(() => manager.AddNewInvitation(null, "a@mail.example"));
            Assert.Throws<ArgumentNullException>(() => manager.AddNewInvitation(user, ""));
            // Updating an identifier that was never invited also throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => manager.UpdateUserInvitedStatus(user, "unknown@mail.example", UserInvitedProgressType.Registered));
        }
    }
}
