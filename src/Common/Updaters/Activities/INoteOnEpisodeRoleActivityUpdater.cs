/*
 * Contract adding a role note activity on an episode; it declares no removal.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface INoteOnEpisodeRoleActivityUpdater
    {
        void Add(string seriesId, string seasonId, string episodeId, Guid roleNoteId, string roleNoterId);
    }
}
