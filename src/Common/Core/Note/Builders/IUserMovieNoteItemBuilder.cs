/*
 * Contract returning one user's single movie note item, picked out by movie id and note Guid.
 */
using Common.Core.Note.MovieUserNotes.Models;
using System;

namespace Common.Core.Note.Builders {
    public interface IUserMovieNoteItemBuilder {
        UserMovieNoteItemResponse GetNoteItem(string userid, string movieid, Guid noteid);
    }
}
