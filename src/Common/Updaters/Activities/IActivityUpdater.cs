/*
 * Contract adding an ActivityData and removing one by its string identifier.
 */
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public interface IActivityUpdater
    {
        void Add(ActivityData activity);
        void Remove(string activityId);
    }
}
