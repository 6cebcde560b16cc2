/*
 * Contract returning suggested movies as Cinema items for a user over a date range, participants
 * and note criteria, with start and offset defaulting to 0 and -1.
 */
using System;
using System.Collections.Generic;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Suggestions.Movies
{
    public  interface IMoviesSuggestionProvider
    {
        List<Cinema> GetMovies(UserConversations user, DateTime startDate, DateTime endDate, List<string> participants, NoteArgumentEnity noteEntity, int start = 0, int offset = -1);

    }
}
