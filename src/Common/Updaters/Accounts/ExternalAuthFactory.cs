/*
 * Builds ExternalAuthentication records from a provider and an external id, with CreateDate
 * stamped from the local clock (DateTime.Now).
 */
using System;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Accounts
{
    public class ExternalAuthFactory : IExternalAuthFactory
    {
        public ExternalAuthentication Create(ExternalAuthProvider provider, string id)
        {
            return new ExternalAuthentication
            {
                Id = id,
                Provider = provider,
                CreateDate = DateTime.Now
            };
        }
    }
}
