/*
 * Adds a like activity on a season; removal by item and liker ids is inherited.
 */
namespace Common.Updaters.Activities
{
    public interface ILikeOnSeasonActivityUpdater : ILikeOnItemActivityUpdater
    {
        void Add(string seriesId, string seasonId, string likerId);
    }
}
