/*
 * Contract returning one user's single episode note item, located by series, season and episode
 * ids and picked out by a note Guid.
 */
using Common.Core.Note.MovieUserNotes.Models;
using System;

namespace Common.Core.Note.Builders
{
    public interface IUserEpisodeNoteItemResponseBuilder
    {
        UserEpisodeNoteItemResponse GetItemResponse(string userId, string seriesId, string seasonId, string episodeId, Guid noteid);
    }
}
