/*
 * Contract removing a note activity given only the note's Guid.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface INoteOnItemActivityUpdater
    {
        void Remove(Guid noteId);
    }
}
