/*
 * Exposes the ActorBase behind a liked actor entry.
 */
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
    public interface IActorLiked
    {
        ActorBase Actor { get; }
    }
}
