/*
 * Loads a user from an identifier, then hands off to the container's IMovieLikedByUserFinder to
 * fetch that user's liked-movie entry by id. An unknown user raises UserNotExistException instead
 * of returning null.
 */
using System;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Notes.Patterns
{
    public class MovieLikedByUserIdFinder : IMovieLikedByUserIdFinder
    {
        private readonly ILogger _logger;
        private readonly IUserProvider _userProvider;

        public MovieLikedByUserIdFinder(ILogger logger)
        {
            _logger = logger ?? LogManager.GetCurrentClassLogger();
            _userProvider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
        }

        public MovieLiked Find(string userid, string id)
        {
            if (userid.IsNullOrEmpty())
                throw new ArgumentNullException("userid");
            if (id.IsNullOrEmpty())
                throw new ArgumentNullException("id");

            var user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new UserNotExistException(userid);

            // A fresh finder is resolved on each call, with this instance's logger passed as the
            // "logger" constructor override, so both classes log to the same logger.
            return UnityContainerCommon.GetContainer()
                .Resolve<IMovieLikedByUserFinder>(new ParameterOverride("logger", _logger))
                .Find(user, id);
        }
    }
}
