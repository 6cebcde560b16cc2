/*
 * Contract removing a like on a note, keyed by note id, liker and ElementNoterType.
 */
using System;
using Common.Notes;

namespace Common.Updaters.Activities
{
    public interface ILikeOnItemNoteActivityUpdater
    {
        void Remove(Guid itemNoteId, string likerId, ElementNoterType type);
    }
}
