/*
 * Contract creating an account for an external provider identity, taking names, email and a
 * password hash with its salt as byte arrays.
 */
using Common.SharedObject.Conversations;

namespace Common.Updaters.Accounts
{
    public interface IExternalAuthenticationBuilder
    {
        void CreateAccount(ExternalAuthProvider provider, string externalId, string firstName, string lastName,
            string email, byte[] passwordHash, byte[] passwordSalt);
    }
}
