/*
 * Builds or looks up a user's liked role for an actor in a movie and hangs it on the user's
 * liked-movie entry. If that movie is not yet in the user's movie list, the entry is added to it.
 * The user object passed in is changed in place. Collaborators come from the shared Unity
 * container, except the persons provider, which is created directly.
 */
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
            // Falls back to the class logger when none is given. The logger is also handed on to
            // the liked-movie finder resolved in Build.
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

            // Resolves the finder by named registration and binds it to this user through the
            // "user" constructor parameter override.
            var roleLikedFinder = container.Resolve<IItemLikedFinder>(ItemLikedFinderType.UserRoleLiked.ToString(), new ParameterOverride("user", user));

            var person = new MoviePersonFinder(movie).FindActor(actorLink);
            // A null elementId means a new role is made by the factory from degree, pattern and
            // the actor found by link. Otherwise an existing role is looked up by movie link and
            // element id, and the actor found above goes unused.
            var personLiked = elementId == null ? container.Resolve<IRoleLikedFactory>().Create(degree, pattern, person) : roleLikedFinder.Find(movie.Link, elementId.Value);

            // Reuses the user's existing entry for this movie, matched by movie id, or else
            // creates a fresh one from the movie.
            MovieLiked movieLiked = container.Resolve<IMovieLikedByUserFinder>(new ParameterOverride("logger", _logger)).Find(user, movie.Id) ?? container.Resolve<IMovieLikedFactory>().Create(movie);
            // The role is added only when no role already has this actor link, so calling again
            // for the same actor does not add a second one.
            if (!movieLiked.Roles.Any(a => a.Person.Link == actorLink))
            {
                movieLiked.Roles.Add(personLiked as RoleLiked);
                var roleLiked = personLiked as RoleLiked;
                // An empty person id is filled from the persons provider by link. The id stays
                // empty if no person has that link.
                if (roleLiked != null && roleLiked.Person != null && roleLiked.Person.Id.IsNullOrEmpty())
                {
                    var personByLink = _personsProvider.GetPersonByLink(roleLiked.Person.Link);
                    if (personByLink != null)
                    {
                        roleLiked.Person.Id = personByLink.Id ;
                    }
                }
            }

            // The entry is attached only when no element shares the movie's link. This test goes
            // by link, while the lookup above goes by id.
            if (!user.Movies.Elements.Any(a => a.GetLink() == movie.GetLink()))
            {
                user.Movies.Elements.Add(movieLiked);

            }

            return personLiked as RoleLiked;
        }

    }
}
