/*
 * Writes a whole user conversation object through the Mongo context's user conversation factory,
 * after rejecting a null user.
 */
using System;
using Common.Datas;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Users
{
    public class UserUpdater : IUserUpdater
    {
        public void UpdateUser(UserConversations user)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            MongoContext.Instance.UserConversationFactory.UpdateUser(user);
        }
    }
}
