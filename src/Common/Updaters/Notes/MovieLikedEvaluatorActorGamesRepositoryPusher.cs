/*
 * Stores a user's liked role in the user's conversation copy of a movie, keyed by the actor's
 * person link. AreadyExist reports whether that role is already there. Push takes the existing
 * entry, or otherwise copies the role from the cinema stored in MongoContext. It overwrites the
 * entry's degree, pattern and comment, fills a missing person Id, appends the entry if it is new,
 * and commits. Update reruns Push, and Remove deletes every entry with that link.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.Providers.Persons;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Persons;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Updaters.Notes
{
    public class MovieLikedEvaluatorActorGamesRepositoryPusher : MovieLikedEvaluatorRepositoryPusher
    {
        private readonly RoleLiked _roleLiked;
        /// <summary>
        /// Created directly, not through the container, and used only to fill a missing person Id.
        /// </summary>
        private readonly IPersonsProvider _personsProvider;

        public MovieLikedEvaluatorActorGamesRepositoryPusher(UserConversations user, IAddableToUserElements element, string movieUrl)
            : base(user, element, movieUrl)
        {
            _roleLiked = ElementToAdd as RoleLiked;
            if (_roleLiked == null)
                throw new Exception("impossible to cast ElementToAdd to RoleLiked");
            _personsProvider = new PersonsProvider();
        }

        public override bool AreadyExist()
        {
            // Compares the stored role's Actor link with the liked role's Person link.
            return Movie.Roles != null && Movie.Roles.Any(a => a.Actor.GetLink() == _roleLiked.Person.GetLink());
        }

        public override void Push()
        {
            if (Movie.Roles == null)
                Movie.Roles = new System.Collections.Generic.List<RoleLiked>();
            // SingleOrDefault throws if two stored roles share the link.
            var conversationItem = Movie.Roles.SingleOrDefault(a => a.Actor.GetLink() == _roleLiked.Person.GetLink());
            if (conversationItem == null)
            {
                // Reached only when the user's copy lacks the role. The cinema is looked up by
                // movie link and must contain a role for the person, and either miss throws.
                var localCinema = MongoContext.Instance.CinemaFactory.GetCinemaByUrl(Movie.GetLink());
                if (localCinema == null)
                    throw new Exception(string.Format("this movie '{0}' doesn't exist in data base. internal problem", Movie.GetLink()));
                conversationItem = localCinema.GetRoles()
                    .SingleOrDefault(a => a.Person.GetLink() == _roleLiked.Person.GetLink());
                if (conversationItem == null)
                    throw new Exception(string.Format("this role '{0}' doesn't exist in data base. internal problem", _roleLiked.Person.GetLink()));
            }

            // Casts ElementToAdd again; the constructor has already required it to be a RoleLiked.
            var roleLiked = ElementToAdd as RoleLiked;
            if (roleLiked != null)
            {
                conversationItem.Degree = roleLiked.Degree;
                conversationItem.Pattern = roleLiked.Pattern;
                conversationItem.Comment = roleLiked.Comment;

                // The person Id is looked up by link only when it is missing, so an existing Id is
                // never replaced.
                if (conversationItem.Person != null && conversationItem.Person.Id.IsNullOrEmpty())
                {
                    var person = _personsProvider.GetPersonByLink(conversationItem.Person.Link);
                    if (person != null)
                        conversationItem.Person.Id = person.Id;
                }
            }

            // Entries found in the list were edited in place above. Only a role copied from the
            // cinema gets appended, which keeps one entry per actor link.
            if (Movie.Roles.All(a => a.Actor.GetLink() != _roleLiked.Person.GetLink()))
                Movie.Roles.Add(conversationItem);

            Commit();
        }

        public override void Update()
        {
            // Push both inserts and edits in place, so Update needs no logic of its own.
            Push();
        }

        public override void Remove()
        {
            // With no roles list nothing is removed, but Commit still runs.
            Movie.Roles?.RemoveAll(a => a.Actor.GetLink() == _roleLiked.Person.GetLink());
            Commit();
        }
    }

}
