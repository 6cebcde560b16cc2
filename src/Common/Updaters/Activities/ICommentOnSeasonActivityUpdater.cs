/*
 * Adds a season comment activity from series and season ids; removal by comment id is inherited.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentOnSeasonActivityUpdater : ICommentActivityUpdater
    {
        void Add(Guid commentId, string seriesId, string seasonId, string commentatorId);
    }
}
