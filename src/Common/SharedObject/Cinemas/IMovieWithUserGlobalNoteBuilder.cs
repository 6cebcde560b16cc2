/*
 * Combines a movie and a user into a MovieWithUserGlobalNote.
 */
using Common.SharedObject.Conversations;

namespace Common.SharedObject.Cinemas
{
    public interface IMovieWithUserGlobalNoteBuilder
    {
        MovieWithUserGlobalNote Create(ICinemaBase movie, UserConversations user);
    }
}
