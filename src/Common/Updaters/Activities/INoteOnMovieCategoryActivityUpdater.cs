/*
 * Contract adding a category note activity on a movie and removing it by category note id.
 */
using System;
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Activities
{
    public interface INoteOnMovieCategoryActivityUpdater
    {
        void Add(string movieId, Guid categoryNoteId, string categoryNoterId);
        void Remove(Guid categoryNoteId);
    }
}
