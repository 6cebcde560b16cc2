/*
 * Returns a page of validated news, selected by start and offset. Without a user id the items are
 * returned as they are. With one, each item is marked with the user's favorite movies and favorite
 * actors that it mentions, and Allocine items get that provider's logo.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Exceptions;
using Common.Providers.FNews;
using Common.Providers.Users;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Common.SharedObject.PersonBases;
using Common.Suggestions.Movies.FavoritesActors;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Core.FNews
{
    public class NewsBuilder : INewsBuilder
    {
        private readonly INewsProvider _newsProvider;
        private readonly IUserProvider _userProvider;


        public NewsBuilder()
        {
            var container = Containers.UnityContainerCommon.GetContainer();
            _newsProvider = container.Resolve<INewsProvider>();
            _userProvider = container.Resolve<IUserProvider>();
        }

        public IEnumerable<UserNews> GetNews(string userid, int start, int offset)
        {
            if (userid.IsNullOrEmpty())
            {
                return _newsProvider.GetValidateNewsList(start, offset).Select(a => new UserNews(a)).ToList();
            }

            // An unknown user id raises UserNotExistException rather than falling back to the
            // anonymous list.
            var user = _userProvider.GetUserByIdentifier(userid);
            
            if(user == null)
                throw new UserNotExistException(userid);

            var favoritesMovies = user.GetMovies(ElementFilmType.AlreadySeenAndMyFavorite);
            var favoritesActors = user.GetFavoritesActors();
            var list = _newsProvider.GetValidateNewsList(start, offset).Select(a => new UserNews(a)).ToList();

            foreach (var item in list)
            {
                item.Movies?.ForEach(movie =>
                {
                    if (movie.Id.IsNullOrEmpty())
                        return;

                    // Movies without an id are skipped; a match against the user's
                    // AlreadySeenAndMyFavorite movies adds the id once for each time it occurs in
                    // item.Movies.
                    if (favoritesMovies.Any(b => b.GetId() == movie.Id))
                        item.FavoritesMovies.Add(movie.Id);
                });

                item.Persons?.ForEach(person =>
                {
                    // SingleOrDefault expects at most one favorite entry per actor id; two entries
                    // for the same id raise InvalidOperationException.
                    var actorLiked = favoritesActors.SingleOrDefault(a => a.Actor.Id == person.Id);

                    if (actorLiked != null)
                        item.FavoritesActors.Add(actorLiked as ActorWithMovieLiked);
                });

                // Only Allocine items receive a logo; the ProviderLogo of other providers is left
                // as built.
                if (item.Provider == NewsProviderType.Allocine)
                    item.ProviderLogo = Resources.ImagesResources.AllocineLogo;
            }

            return list;
        }
    }

    public static class NewsImageEmpty
    {
        public static List<string> Allocines = new List<string>
        {
            "http://assets.allocine.fr/skin-v1.1.1.31/img/spacer.png"
        };
    }
}
