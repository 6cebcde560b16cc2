/*
 * Applies a like or unlike to a news item, then adds or removes the user's like activity for it.
 * Like and Dislike share one path that differs only in the tolike flag.
 */
using Common.Exceptions;
using Common.Providers.FNews;
using Common.Providers.Users;
using Common.Updaters.Activities;
using Common.Updaters.Likers;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Updaters._News
{
    public class NewsLiker : ItemLiker, IEntityLiker
    {
        public void Like(string liker, string entityId)
        {
            Action(liker, entityId, true);
        }

        public void Dislike(string liker, string entityId)
        {
            Action(liker, entityId, false);
        }

        private void Action(string liker, string entityId, bool tolike)
        {
            var news = Container.Resolve<INewsProvider>().GetNews(entityId);
            if (news == null)
            {
                throw new NewsNotExistException(entityId);
            }
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(liker);
            if (user == null)
            {
                throw new UserNotExistException(liker);
            }
            // Only the news document is changed and saved here; unlike the movie path, no entry is
            // kept on the user's side.
            Container.Resolve<IElementLikeBuilder>().BuildLike(news, liker, tolike);
            Container.Resolve<INewsUpdater>().Update(news);
            if (tolike)
            {
                // The liker identifier string, not the user's Id, is passed to the activity
                // updater resolved under the News name.
                Container.Resolve<ILikeOnEntityActivityUpdater>(LikeOnEnityActivityType.News.ToString(), GetUserParameter(user)).Add(entityId, liker);
            }
            else
            {
                Container.Resolve<ILikeOnEntityActivityUpdater>(LikeOnEnityActivityType.News.ToString(), GetUserParameter(user)).Remove(entityId, liker);
            }
        }
    }
}
