/*
 * Finds the user's favourite actors who appear in a given movie. The favourites are built only
 * from the user's movies of type AlreadySeenAndMyFavorite. Each favourite is kept when the movie
 * reports that actor's link through HasActor. Both arguments are required, and a null one raises
 * ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Suggestions.Movies.FavoritesActors;
using Unity;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class SuggestedActorsBuilder : ISuggestedActorsBuilder
    {
        private readonly IFavoritesActorsBuider _favoritesActorsBuider;

        public SuggestedActorsBuilder()
        {
            _favoritesActorsBuider = UnityContainerCommon.GetContainer().Resolve<IFavoritesActorsBuider>();
        }

        public List<IActorWithMovieLiked> GetActors(UserConversations user, Cinema movie)
        {
            #region Check input

            if (user == null)
                throw new ArgumentNullException("user");
            if (movie == null)
                throw new ArgumentNullException("movie");

            #endregion

            return _favoritesActorsBuider.GetActors(user.GetMovies(ElementFilmType.AlreadySeenAndMyFavorite))
                .Where(a => movie.HasActor(a.Actor.GetLink()))
                .ToList();
        }
    }
}
