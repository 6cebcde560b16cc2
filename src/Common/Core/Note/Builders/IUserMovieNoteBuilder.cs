/*
 * Contract returning one user's note response for a single movie id.
 */
using Common.Core.Note.MovieUserNotes.Models;

namespace Common.Core.Note.Builders
{
    public interface IUserMovieNoteBuilder
    {
        UserMovieNoteResponse GetNoteResponse(string userid, string movieid);
    }
}
