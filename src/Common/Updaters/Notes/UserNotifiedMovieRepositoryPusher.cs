/*
 * Records in the user's contacts that a movie was notified to another user, at most once per user
 * id and movie URL pair.
 */
using Common.Datas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Contacts;
using Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser;

namespace Common.Updaters.Notes
{
    public class UserNotifiedMovieRepositoryPusher : UserPropagedMovieRepositoryPusher
    {
        public UserNotifiedMovieRepositoryPusher(UserConversations user, UserMoviePropaged element, UserPropagatedItemState state)
            : base(user, element, state)
        {
        }

        /// <summary>
        /// Always false, so duplicates are caught only inside Push.
        /// </summary>
        public override bool AreadyExist()
        {
            return false;
        }

        /// <summary>
        /// base.Push creates the contacts system when absent, so the check below never sees null. A
        /// repeated pair returns without saving; only a new entry, stored with its state, is
        /// committed.
        /// </summary>
        public override void Push()
        {
            base.Push();

            if (User.Contacts.AreadyNotifiedMovie(LocalElement.UserId, LocalElement.MovieUrl))
                return;
            User.Contacts.AddNotifiedMovie(LocalElement.UserId, LocalElement.MovieUrl, State);
            Commit();
        }

        public override void Update()
        {
            
        }

        public override void Remove()
        {
            
        }
    }
}
