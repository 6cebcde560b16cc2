/*
 * Flags a user's stored movie-suggestion document so that it will be compiled. After the user is
 * validated, the document is looked up by the resolved user.Id rather than the raw identifier. If
 * no document exists, one is inserted with ToCompile set and no items. Otherwise the flag is set
 * and the whole document is replaced.
 */
using System;
using Common.Containers;
using Common.Datas;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class MoviesToSuggestCompileSetupper : IMoviesToSuggestCompileSetupper
    {
        private readonly IUserProvider _userProvider;

        public MoviesToSuggestCompileSetupper()
        {
            _userProvider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
        }

        public void Setup(string userid)
        {
            #region Check input

            if (userid.IsNullOrEmpty())
                throw new ArgumentNullException("userid");

            var user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new UserNotExistException(userid);

            #endregion

            var factory = MongoContext.Instance.MoviesToSuggestFactory;
            var moviesToSuggest = factory.GetByUserId(user.Id);
            if (moviesToSuggest == null)
            {
                factory.Add(new MoviesToSuggest
                {
                    UserId = user.Id,
                    CreationDate = DateTime.Now,
                    ToCompile = true
                });
                // The new document carries no Items. Only the ToCompile flag and the creation date
                // are stored.
                return;
            }

            moviesToSuggest.ToCompile = true;
            factory.Update(moviesToSuggest);
        }
    }
}
