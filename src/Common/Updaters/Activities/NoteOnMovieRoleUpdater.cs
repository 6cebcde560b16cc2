/*
 * Adds a movie role-note activity for the user, reusing one already recorded for the same role
 * note instead of creating a second.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class NoteOnMovieRoleUpdater : NoteOnItemRoleUpdater, INoteOnMovieRoleUpdater 
    {
        public NoteOnMovieRoleUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(string movieId, Guid roleNoteId, string roleNoterId)
        {
            var activity = ActivityFinder.Find(User.Activities, roleNoteId);
            if (activity != null)
            {
                // The existing entry is dropped before being passed on again, so the list holds it
                // once; its movie and noter ids stay as they were.
                User.Activities.RemoveAll(a => a.Id == activity.Id);
            }

            if (activity == null)
            {
                // A new activity takes its base fields from ActivityFactory.Create with the user's
                // id.
                activity = new NoteOnMovieRoleData(ActivityFactory.Create(User.Id))
                {
                    MovieId = movieId,
                    RoleNote = roleNoteId,
                    RoleNoterId = roleNoterId
                };
            }
            // Both paths go through the inherited Add.
            Add(activity);
        }
    }
}
