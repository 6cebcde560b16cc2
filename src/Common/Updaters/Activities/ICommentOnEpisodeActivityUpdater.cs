/*
 * Adds an episode comment activity from series, season and episode ids; removal comes from
 * ICommentActivityUpdater.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentOnEpisodeActivityUpdater : ICommentActivityUpdater
    {
        void Add(Guid commentId, string seriesId, string seasonId, string episodeId, string commentatorId);
    }
}
