/*
 * Records that a role note was written on an episode, using a find, remove and re-add flow. An
 * activity already found for the role note id is removed from the user's list and passed back to
 * Add as it was. Otherwise a new activity is built with the episode path and the note's author.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Activities
{
    public class NoteOnEpisodeRoleActivityUpdater : NoteOnItemRoleUpdater, INoteOnEpisodeRoleActivityUpdater
    {
        public NoteOnEpisodeRoleActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(string seriesId, string seasonId, string episodeId, Guid roleNoteId, string roleNoterId)
        {
            // ActivityFinder comes from NoteOnItemRoleUpdater and receives only the role note id
            // to match on.
            var activity = ActivityFinder.Find(User.Activities, roleNoteId);
            if (activity != null)
            {
                User.Activities.RemoveAll(a => a.Id == activity.Id);
            }

            if (activity == null)
            {
                activity = new NoteOnEpisodeRoleData(ActivityFactory.Create(User.Id))
                {
                    SeriesId = seriesId,
                    SeasonId = seasonId,
                    EpisodeId = episodeId,
                    RoleNote = roleNoteId,
                    RoleNoterId = roleNoterId
                };
            }
            Add(activity);
        }
    }
}
