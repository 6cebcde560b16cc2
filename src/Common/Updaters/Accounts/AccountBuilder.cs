/*
 * Stores a new user conversation record through the shared Mongo context, rejecting a null user or
 * one whose id is already set.
 */
using System;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using Common.Datas;

namespace Common.Updaters.Accounts
{
    public class AccountBuilder : IAccountBuilder
    {
        public void CreateAccount(UserConversations user)
        {
            if(user == null) throw new ArgumentNullException(nameof(user));
            if(!Utility.IsNullOrEmpty(user.Id)) throw new Exception("user's id must be null before creating");
            MongoContext.Instance.UserConversationFactory.Add(user);
        }
    }
}
