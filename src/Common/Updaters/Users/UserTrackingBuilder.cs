/*
 * Records per-user tracking data: timestamps appended to the invite-contacts displayed and closing
 * lists, and never-to-ask flags for invite contacts, categories and tags. Each public method
 * passes a small change to Track, which loads the user's record or builds a new one, applies the
 * change, and saves it. A record is therefore created on the first event for a user.
 */
using System;
using System.Collections.Generic;
using Common.Containers;
using Common.Datas.CollectionFactories.Users;
using Common.Providers.Users;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Updaters.Users
{
    public class UserTrackingBuilder : IUserTrackingBuilder
    {
        private readonly IUserTrackingProvider _userTrackingProvider;
        private readonly IUserTrackingFactory _userTrackingFactory;
        private readonly IUserTrackingUpdater _userTrackingUpdater;

        public UserTrackingBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _userTrackingProvider = container.Resolve<IUserTrackingProvider>();
            _userTrackingFactory = container.Resolve<IUserTrackingFactory>();
            _userTrackingUpdater = container.Resolve<IUserTrackingUpdater>();
        }

        public void InviteContactsAddClosingEvent(string userid)
        {
            Track(userid, tracking =>
            {
                if (tracking.InviteContactsClosingDates == null)
                    tracking.InviteContactsClosingDates = new List<DateTime>();
                // DateTime.Now is local server time; each call appends another entry, so repeated
                // closings build a history instead of replacing one value.
                tracking.InviteContactsClosingDates.Add(DateTime.Now);
            });
        }

        public void InviteContactPutNeverToAsk(string userid)
        {
            // Setting the flag is idempotent, and nothing in this class sets it back to false.
            Track(userid, tracking => tracking.InviteContactsNeverToAsk = true);
        }

        public void InviteContactAddDisplayed(string userid)
        {
            Track(userid, tracking =>
            {
                if (tracking.InviteContactsDisplayedDates == null)
                    tracking.InviteContactsDisplayedDates = new List<DateTime>();
                tracking.InviteContactsDisplayedDates.Add(DateTime.Now);
            });
        }

        public void CatInvestPutNeverToAsk(string userid)
        {
            Track(userid, tracking => tracking.CategoriesInvestNeverToAsk = true);
        }

        public void TagInvestPutNeverToAsk(string userid)
        {
            Track(userid, tracking => tracking.TagsInvestNeverToAsk = true);
        }

        private void Track(string userid, Action<UserTracking> change)
        {
            if (userid.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(userid));

            // A record built by the factory carries only UserId, and the updater decides between
            // insert and update by whether Id is empty.
            var tracking = _userTrackingProvider.GetUser(userid) ?? _userTrackingFactory.Create(userid);
            change(tracking);
            _userTrackingUpdater.Update(tracking);
        }
    }
}
