/*
 * Contract recording prompt tracking events by user id: invite-contact closing, display and
 * never-ask flags, plus CatInvest and TagInvest never-ask flags.
 */
namespace Common.Updaters.Users
{
    public interface IUserTrackingBuilder
    {
        void InviteContactsAddClosingEvent(string userid);
        void InviteContactPutNeverToAsk(string userid);
        void InviteContactAddDisplayed(string userid);
        void CatInvestPutNeverToAsk(string userid);
        void TagInvestPutNeverToAsk(string userid);
    }
}
