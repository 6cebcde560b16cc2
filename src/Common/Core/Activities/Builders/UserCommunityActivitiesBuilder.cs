/*
 * Gathers a page of activities from a user's contacts and subscribed users. It loads the user,
 * resolves both groups, merges them, and passes a sorted, paged slice of their activities to the
 * base class for conversion into responses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;

namespace Common.Core.Activities.Builders
{
    public class UserCommunityActivitiesBuilder : ActivitiesBuilder, IUserActivitiesBuilder
    {
        public UserCommunityActivitiesBuilder(NLog.ILogger logger) : base(logger)
        {
        }

        /// <summary>
        /// In order to get contacts and subscriptions activities
        /// </summary>
        public List<ActivityResponse> GetActivityDatas(string userid, int start, int offset)
        {
            if (Utility.IsNullOrEmpty(userid))
                throw new ArgumentNullException(nameof(userid));

            var user = UserProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new ArgumentNullException($@"user with id {userid} does londer exist");

            if (user.Contacts == null)
                throw new NullReferenceException($@"{nameof(user.Contacts)} cannot be null");

            // Returns an empty page when there are neither contacts nor subscriptions. A null
            // anywhere in the subscription chain counts as none, because '!= true' treats null
            // like false.
            if ((user.Contacts.Users == null || !user.Contacts.Users.Any()) && user.Subscribtions?.Users?.Subscriptions?.Any() != true)
                return new List<ActivityResponse>();

            // A null contact list yields an empty list, so a user who only has subscriptions still
            // gets results.
            var contacts = user.Contacts.Users == null ? new List<UserConversations>() : UserProvider.GetUserContacts(user);

            IList<UserConversations> subscriptionsUsers;
            if (user.Subscribtions?.Users?.Subscriptions != null)
                subscriptionsUsers = UserProvider.GetUsers(user.Subscribtions?.Users?.Subscriptions);
            else
            {
                subscriptionsUsers = new List<UserConversations>();
            }

            if (user.Subscribtions?.Users?.Subscriptions == null)
                Logger.Error($@"user {user.Id} : user.Subscription or user.Subscription.Subscriptions cannot be null");


            // Grouping by Id keeps one entry per user who is both a contact and a subscription.
            // Activities are then sorted newest first, with start as the skip count and offset as
            // the page size; for example, start 20 and offset 10 returns the 21st to 30th
            // activities.
            var activityDatas = contacts.Union(subscriptionsUsers).GroupBy(a => a.Id).Select(a => a.First()).SelectMany(a => a.Activities).OrderByDescending(a => a.Date).Skip(start).Take(offset).ToList();
            return GetLocalActivityDatas(activityDatas);
        }
    }
}
