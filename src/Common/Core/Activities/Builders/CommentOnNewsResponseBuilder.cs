/*
 * Turns a stored comment-on-news activity into a CommentOnNewsResponse. It fetches the news item
 * from the news provider, takes the commentator from the bulk-loaded users, and then finds the
 * comment inside that news item. A missing news item or commentator throws. A missing comment is
 * logged and yields null, so callers must expect null for activities whose comment was removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Exceptions;
using Common.Providers.FNews;
using Common.SharedObject.Conversations;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class CommentOnNewsResponseBuilder : ActivityResponseBuilder
    {
        private readonly INewsProvider _newsProvider;
        public CommentOnNewsResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
            // The news provider is resolved once per builder from the shared container, and news
            // is fetched through it directly rather than through a bulk loader.
            _newsProvider = UnityContainerCommon.GetContainer().Resolve<INewsProvider>();
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();
            CommentOnNewsData localActivity;
            if ((localActivity = ActivityData as CommentOnNewsData) == null)
            {
                throw new InvalidCastException("ActivityData");
            }
            var userLoader = GetUserLoader();
            var news = _newsProvider.GetNews(localActivity.NewsId);
            if (news == null)
            {
                throw new NewsNotExistException(localActivity.NewsId);
            }
            // The as-cast turns an entry of an unexpected type into null, so it fails the same way
            // as a missing user.
            var commentator = userLoader.GetEntityItem(localActivity.CommentatorId) as UserConversations;
            if (commentator == null)
            {
                throw new Exception($"user with {localActivity.CommentatorId} does longer exist");
            }
            // Comments are matched by CommentId; FirstOrDefault takes the first with that id and
            // returns null when none remains.
            var comment = news.Comments.FirstOrDefault(a => a.Id == localActivity.CommentId);
            if (comment == null)
            {
                Logger.Error($"activity with {localActivity.CommentId} but related comment does longer exist");
                return null;
            }
            // The base response built from the activity is wrapped, and the news is exposed as a
            // UserNews view rather than as the stored object.
            return new CommentOnNewsResponse(ActivityResponseFactory.Create(localActivity))
            {
                News = new SharedObject.ENews.UserNews(news),
                Commentator = UserDataReducer.GetUser(commentator),
                Comment = comment
            };
        }
    }
}
