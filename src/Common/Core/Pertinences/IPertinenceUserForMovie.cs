/*
 * Contract scoring as an integer how relevant a movie is for a given user.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Pertinences
{
	public interface IPertinenceUserForMovie
    {
        int GetPertinence(UserConversations user, Cinema movie);
    }
}
