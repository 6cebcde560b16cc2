/*
 * Contract removing a like on a critic, keyed by both critic id and liker id.
 */
using System;

namespace Common.Updaters.Activities.Critics
{
    public interface ILikeOnCriticEntityActivityUpdater
    {
        void Remove(Guid criticId, string likerId);
    }
}
