/*
 * Contract returning one user's note response for an episode located by series, season and episode
 * ids.
 */
using Common.Core.Note.MovieUserNotes.Models;

namespace Common.Core.Note.Builders {
    public interface IUserEpisodeNoteResponseBuilder {
        UserEpisodeNoteResponse GetNoteResponse(string userId, string seriesId, string seasonId, string episodeId);
    }
}
