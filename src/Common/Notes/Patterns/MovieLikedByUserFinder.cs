/*
 * Finds one liked movie in a user's conversation data by movie id. It first runs a movie-specific
 * checker from the shared container to confirm the user's data is usable, and it returns null when
 * the user has no entry for that id.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Note.Builders;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Notes.Patterns
{
    public class MovieLikedByUserFinder : IMovieLikedByUserFinder
    {
        private readonly ILogger _logger;
        private readonly IItemLikedEntitiesChecker _movieLikedEntitiesChecker;

        public MovieLikedByUserFinder(ILogger logger)
        {
            _logger = logger ?? LogManager.GetCurrentClassLogger();
            // The checker is resolved by name, the string of the Movie enum value, so a
            // registration under exactly that name must exist.
            _movieLikedEntitiesChecker = UnityContainerCommon.GetContainer()
                .Resolve<IItemLikedEntitiesChecker>(ItemLikedEntitiesCheckerType.Movie.ToString());
        }

        public MovieLiked Find(UserConversations user, string movieId)
        {
            if (user == null)
                throw new ArgumentNullException("user");
            if (movieId.IsNullOrEmpty())
                throw new ArgumentNullException("movieId");

            // When the check fails, the checker's message is logged and then thrown as a plain
            // Exception.
            if (!_movieLikedEntitiesChecker.IsValid(user))
            {
                _logger.Error(_movieLikedEntitiesChecker.GetMessage());
                throw new Exception(_movieLikedEntitiesChecker.GetMessage());
            }

            // The first element whose GetId() equals movieId wins, and no match yields null.
            return user.Movies.Elements.FirstOrDefault(a => a.GetId() == movieId);
        }
    }
}
