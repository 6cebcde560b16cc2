/*
 * Calls each tracking method for one new user, then reads back the tracking record and the raw
 * collection to check the counts, flags and that a single document holds them.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.Providers.Users;
using Common.Updaters.Users;
using Unity;
using Xunit;

namespace Common.Tests.Users
{
    public class TrackingTests
    {
        [Fact]
        public void TrackingRecordsTheAnswersInOneDocumentPerUser()
        {
            var container = UnityContainerCommon.GetContainer();
            var builder = container.Resolve<IUserTrackingBuilder>();
            var userId = TestData.NewUser().Id;

            // Two displays must give two dates; the single closing gives one. The invite and tag
            // flags are set while the category flag stays false.
            builder.InviteContactAddDisplayed(userId);
            builder.InviteContactAddDisplayed(userId);
            builder.InviteContactsAddClosingEvent(userId);
            builder.InviteContactPutNeverToAsk(userId);
            builder.TagInvestPutNeverToAsk(userId);

            var tracking = container.Resolve<IUserTrackingProvider>().GetUser(userId);
            Assert.Equal(2, tracking.InviteContactsDisplayedDates.Count);
            Assert.Single(tracking.InviteContactsClosingDates);
            Assert.True(tracking.InviteContactsNeverToAsk);
            Assert.True(tracking.TagsInvestNeverToAsk);
            Assert.False(tracking.CategoriesInvestNeverToAsk);
            // Queries the collection directly to prove the five calls left one document for this
            // user.
            Assert.Single(MongoContext.Instance.UserTracking.GetCollectionQuery().Where(a => a.UserId == userId).ToList());
            // A null user id must throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => builder.CatInvestPutNeverToAsk(null));
        }
    }
}
