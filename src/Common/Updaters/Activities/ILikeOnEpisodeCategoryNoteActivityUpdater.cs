/*
 * Adds a like activity on an episode category note; removal, keyed by note, liker and
 * ElementNoterType, is inherited.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface ILikeOnEpisodeCategoryNoteActivityUpdater : ILikeOnItemNoteActivityUpdater
    {
        void Add(string  seriesId, string seasonId, string episodeId, Guid categoryNoteId, string likerId, string categoryNoterId);
    }
}
