using System;

namespace Common.Updaters.Activities
{
    public interface INoteOnEpisodeRoleUpdater
    {
        void Add(string seriesId, string seasonId, string epsiodeId, Guid roleNoteId, string roleNoterId);
        void Remove(Guid roleNoteId);
    }
}
