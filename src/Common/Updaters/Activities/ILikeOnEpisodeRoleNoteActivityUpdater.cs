/*
 * Adds a like activity on an episode role note; removal by note id, liker and note type is
 * inherited.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface ILikeOnEpisodeRoleNoteActivityUpdater : ILikeOnItemNoteActivityUpdater
    {
        void Add(string seriesId, string seasonId, string episodeId, Guid roleNoteId, string likerId, string roleNoterId);
    }
}
