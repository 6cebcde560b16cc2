/*
 * Contract adding a comment activity for a movie id, then removing it by comment id only.
 */
using System;
using Common.SharedObject;

namespace Common.Updaters.Activities
{
    public interface ICommentOnEntityActivityUpdater
    {
        void Add(Guid commentId, string movieId, string commentatorId);
        void Remove(Guid commentId);
    }
}
