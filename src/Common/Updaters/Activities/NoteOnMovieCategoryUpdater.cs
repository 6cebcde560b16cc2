/*
 * Records that a category note was written on a movie. Add looks up an existing activity by note
 * id through the inherited ActivityFinder. A match is removed from the user's list and handed back
 * to Add unchanged, so a repeated call reuses the same activity and Id. A miss builds a new
 * activity.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class NoteOnMovieCategoryUpdater : NoteOnItemCategoryUpdater, INoteOnMovieCategoryActivityUpdater
    {
        public NoteOnMovieCategoryUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(string movieId, Guid categoryNoteId, string categoryNoterId)
        {
            // When an activity is found, movieId and categoryNoterId are not applied to it.
            var activity = ActivityFinder.Find(User.Activities, categoryNoteId);
            if (activity != null)
            {
                User.Activities.RemoveAll(a => a.Id == activity.Id);
            }

            if (activity == null)
            {
                activity = new NoteOnMovieCategoryData(ActivityFactory.Create(User.Id))
                {
                    MovieId = movieId,
                    CategoryNoteId = categoryNoteId,
                    CategoryNoterId = categoryNoterId
                };
            }
            Add(activity);
        }
    }
}
