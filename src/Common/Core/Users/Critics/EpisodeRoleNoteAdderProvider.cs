/*
 * Returns the episode's role entry for an actor, matched on Actor Id, creating the Roles list when
 * it is null and adding a role built by IRoleLikedFactory from the actor when no entry matches.
 */
using System.Linq;
using Common.Containers;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Unity;

namespace Common.Core.Users.Critics
{
    public class EpisodeRoleNoteAdderProvider : IAdderProvider, IEpisodeRoleNoteAdderProvider
    {
        public RoleLiked GetRoleLiked(EpisodeLiked episode, ActorBase actor)
        {
            var role = episode.Roles?.FirstOrDefault(a => a.Actor?.Id == actor.Id);
            if (role == null)
            {
                if (episode.Roles == null)
                    episode.Roles = new System.Collections.Generic.List<RoleLiked>();
                role = Container.Resolve<IRoleLikedFactory>().Create(actor);
                episode.Roles.Add(role);
            }
            return role;
        }
    }
}
