/*
 * Keeps the suggestable user passed to the constructor in a field; Build takes no arguments and
 * returns nothing.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Suggestions.Movies
{
    public class MovieFromMonumentalActorFactory
    {
        IUserSuggestable _user;

        public MovieFromMonumentalActorFactory(IUserSuggestable user)
        {
            _user = user;
        }

        public void Build()
        {

        }
    }
}
