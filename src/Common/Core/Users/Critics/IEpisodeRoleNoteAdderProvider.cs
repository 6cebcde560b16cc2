/*
 * Contract returning the liked role record for one actor within a liked episode.
 */
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;

namespace Common.Core.Users.Critics
{
    public interface IEpisodeRoleNoteAdderProvider {
        RoleLiked GetRoleLiked(EpisodeLiked episode, ActorBase actor);
    }
}
