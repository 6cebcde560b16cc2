/*
 * Records that a category note was written on an episode and reuses the movie category updater's
 * ActivityFinder. Add works as an upsert by note id: an existing activity for the note is taken
 * out of the user's list and passed to Add again unchanged. Otherwise a new activity is built.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class NoteOnEpisodeCategoryActivityUpdater : NoteOnMovieCategoryUpdater, INoteOnEpisodeCategoryActivityUpdater
    {
        public NoteOnEpisodeCategoryActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(string seriesId, string seasonId, string episodeId, Guid categoryNoteId, string categoryNoterId)
        {
            // The lookup uses the note id only, so the other arguments are ignored when an
            // activity already exists.
            var activity = ActivityFinder.Find(User.Activities, categoryNoteId);
            if (activity != null)
            {
                // Every entry with this Id is dropped from the user list before the activity is
                // passed to Add again.
                User.Activities.RemoveAll(a => a.Id == activity.Id);
            }

            if (activity == null)
            {
                activity = new NoteOnEpisodeCategoryData(ActivityFactory.Create(User.Id))
                {
                    SeriesId = seriesId,
                    SeasonId = seasonId,
                    EpisodeId = episodeId,
                    CategoryNoteId = categoryNoteId,
                    CategoryNoterId = categoryNoterId
                };
            }
            Add(activity);
        }
    }
}
