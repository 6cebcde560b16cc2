/*
 * Contract adding a movie role note activity, later removed by role note id.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface INoteOnMovieRoleUpdater
    {
        void Add(string movieId, Guid roleNoteId, string roleNoterId);
        void Remove(Guid roleNoteId);
    }
}
