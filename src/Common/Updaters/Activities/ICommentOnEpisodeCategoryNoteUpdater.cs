/*
 * Adds a comment activity on an episode's category note, carrying commentator and note author ids;
 * removal by comment id is inherited.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentOnEpisodeCategoryNoteUpdater : ICommentActivityUpdater
    {
        void Add(Guid commentId, string seriesId, string seasonId, string episodeId, Guid categoryNoteId, string commentatorId, string  categoryNoterId);
    }
}
