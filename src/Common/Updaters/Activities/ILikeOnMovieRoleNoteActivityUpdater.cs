/*
 * Adds a like activity on a movie role note; removal by note, liker and type is inherited.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface ILikeOnMovieRoleNoteActivityUpdater : ILikeOnItemNoteActivityUpdater
    {
        void Add(string movieId, Guid roleNoteId, string likerId, string roleNoterId);
    }
}
