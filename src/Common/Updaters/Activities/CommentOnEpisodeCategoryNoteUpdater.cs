/*
 * Records a user activity for a comment on a category note attached to a series episode.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class CommentOnEpisodeCategoryNoteUpdater : CommentActivityUpdater, ICommentOnEpisodeCategoryNoteUpdater
    {
        public CommentOnEpisodeCategoryNoteUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(Guid commentId, string seriesId, string seasonId, string episodeId, Guid categoryNoteId, string commentatorId, string categoryNoterId)
        {
            // All seven arguments go into a new record built on ActivityFactory.Create(User.Id):
            // the comment id, the series, season and episode ids, the note id, and the commentator
            // and noter ids.
            var activity = new CommentOnEpisodeCategoryNoteData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                SeriesId = seriesId,
                SeasonId = seasonId,
                EpisodeId = episodeId,
                CategoryNoteId = categoryNoteId,
                CommentatorId = commentatorId,
                CategoryNoterId = categoryNoterId
            };
            Add(activity);
        }
    }
}
