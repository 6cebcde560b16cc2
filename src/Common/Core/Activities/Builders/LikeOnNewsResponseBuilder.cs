/*
 * Builds the response for a like on a news item. The news is fetched through INewsProvider,
 * resolved from the container on each call, while the liker comes from the user bulk loader. A
 * missing news item or liker throws a dedicated not-exist exception; a missing like logs an error
 * and returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Exceptions;
using Common.SharedObject.ENews;
using Common.SharedObject.Conversations;
using Common.Providers.FNews;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders
{
    public class LikeOnNewsResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnNewsResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {

        }
        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();
            LikeOnNewsData localActivity;
            if ((localActivity = ActivityData as LikeOnNewsData) == null)
            {
                throw new InvalidCastException("ActivityData");
            }
            var userLoader = GetUserLoader();
            // No loader is used for news here; it is read from the provider by NewsId on every
            // build.
            var news = Container.Resolve<INewsProvider>().GetNews(localActivity.NewsId);
            if (news == null)
            {
                throw new NewsNotExistException(localActivity.NewsId);
            }
            var liker = userLoader.GetEntityItem(localActivity.LikerId) as UserConversations;
            if (liker == null)
            {
                throw new UserNotExistException(localActivity.LikerId);
            }
            // The like is matched by LikerId. If it is found, the response is returned at once;
            // otherwise execution falls through to the error log.
            var like = news.Likes.FirstOrDefault(a => a.Liker == localActivity.LikerId);
            if (like != null)
            {
                // The news is wrapped in a UserNews view rather than passed through a reducer.
                return new LikeOnNewsResponse(ActivityResponseFactory.Create(localActivity))
                {
                    News = new UserNews(news),
                    Liker = UserDataReducer.GetUser(liker),
                    Like = like
                };
            }

            Logger.Error($"activity with {localActivity.LikerId} but related like does longer exist");
            return null;
        }
    }
}
