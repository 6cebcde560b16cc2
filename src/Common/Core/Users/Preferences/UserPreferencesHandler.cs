/*
 * Adds a preference for a user identifier by validating input, loading the user, passing the
 * change to a builder and saving the user. The builder is resolved by name from the PreferenceType
 * given to the constructor, so the same AddCategory path feeds whichever builder is registered
 * under that name.
 */
using System;
using Common.Containers;
using Common.Core.Users.Preferences.Categories;
using Common.Exceptions;
using Common.Providers.Users;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Preferences
{
    public class UserPreferencesHandler: IUserPreferencesHandler
    {
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private readonly IUserPreferenceBuilder _preferenceBuilder;

        public UserPreferencesHandler(PreferenceType type)
        {
            _userProvider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
            _userUpdater = UnityContainerCommon.GetContainer().Resolve<IUserUpdater>();
            _preferenceBuilder =
                UnityContainerCommon.GetContainer().Resolve<IUserPreferenceBuilder>(type.ToString());
        }

        public void AddCategory(string userid, string categoryLabel, int degree)
        {
            #region Check input

            if(userid.IsNullOrEmpty())
                throw new ArgumentNullException("userid");

            if(categoryLabel.IsNullOrEmpty())
                throw new ArgumentNullException("categoryLabel");

            // Only zero is rejected; negative degrees pass through to the builder.
            if (degree == 0)
                throw new ArgumentException($"{nameof(degree)} cannot be 0");

            var user = _userProvider.GetUserByIdentifier(userid);
            if(user==null)
                throw new UserNotExistException(userid);
            #endregion

            // Build changes only the loaded user; the UpdateUser call that follows is what
            // persists it.
            _preferenceBuilder.Build(user, categoryLabel, degree);
            _userUpdater.UpdateUser(user);
        }
    }
}
