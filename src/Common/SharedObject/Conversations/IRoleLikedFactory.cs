/*
 * Creates RoleLiked entries bare, from an actor, or from a degree, a pattern and an actor.
 */
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
    public interface IRoleLikedFactory
    {
        RoleLiked Create();

        RoleLiked Create(ActorBase actor);

        RoleLiked Create(double degree, string pattern, ActorBase actor);
    }
}
