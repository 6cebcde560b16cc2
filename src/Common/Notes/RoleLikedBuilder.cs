using System;
using System.Linq;
using Common.Containers;
using Common.Factories;
using Common.Notes.Patterns;
using Common.Providers.Persons;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Notes
{
    public class RoleLikedBuilder : IRoleLikedBuilder
    {
        private readonly ILogger _logger;
        private readonly IPersonsProvider _personsProvider;

        public RoleLikedBuilder(ILogger logger)
        {
            _logger = logger ?? LogManager.GetCurrentClassLogger();
            _personsProvider = new PersonsProvider();
        }

        public RoleLiked Build(UserConversations user, Guid? elementId, Cinema movie, int degree, string pattern, string actorLink)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            if (movie == null)
            {
                throw new ArgumentNullException("movie");
            }

            var container = UnityContainerCommon.GetContainer();

            var roleLikedFinder = container.Resolve<IItemLikedFinder>(ItemLikedFinderType.UserRoleLiked.ToString(), new ParameterOverride("user", user));

            var person = new MoviePersonFinder(movie).FindActor(actorLink);
            var personLiked = elementId == null ? container.Resolve<IRoleLikedFactory>().Create(degree, pattern, person) : roleLikedFinder.Find(movie.Link, elementId.Value);

            MovieLiked movieLiked = container.Resolve<IMovieLikedByUserFinder>(new ParameterOverride("logger", _logger)).Find(user, movie.Id) ?? container.Resolve<IMovieLikedFactory>().Create(movie);
            if (!movieLiked.Roles.Any(a => a.Person.Link == actorLink))
            {
                movieLiked.Roles.Add(personLiked as RoleLiked);
                var tmpPersonLiked = personLiked as RoleLiked;
                if (tmpPersonLiked != null && tmpPersonLiked.Person != null && tmpPersonLiked.Person.Id.IsNullOrEmpty())
                {
                    var p = _personsProvider.GetPersonByLink(tmpPersonLiked.Person.Link);
                    if (p != null)
                    {
                        tmpPersonLiked.Person.Id = p.Id ;
                    }
                }
            }

            if (!user.Movies.Elements.Any(a => a.GetLink() == movie.GetLink()))
            {
                user.Movies.Elements.Add(movieLiked);

            }

            return personLiked as RoleLiked;
        }

    }
}
