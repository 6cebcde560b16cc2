/*
 * Contract removing a user's activity by its string identifier.
 */
namespace Common.Updaters.Activities
{
    
    public interface IUserActivityUpdater
    {
        void Remove( string activityId);
    }
}
