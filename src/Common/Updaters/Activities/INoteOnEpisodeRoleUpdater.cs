/*
 * Contract adding an episode role note activity and removing it later by the role note id alone.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface INoteOnEpisodeRoleUpdater
    {
        void Add(string seriesId, string seasonId, string episodeId, Guid roleNoteId, string roleNoterId);
        void Remove(Guid roleNoteId);
    }
}
