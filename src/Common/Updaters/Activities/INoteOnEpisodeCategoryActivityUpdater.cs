/*
 * Contract adding a category note activity on an episode and removing it by the note id alone.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface INoteOnEpisodeCategoryActivityUpdater
    {
        void Add(string seriesId, string  seasonId, string episodeId, Guid categoryNoteId, string categoryNoterId);
        void Remove(Guid categoryNoteId);
    }
}
