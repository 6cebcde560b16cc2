/*
 * Adds a like activity on an episode; removal by item and liker ids is inherited.
 */
namespace Common.Updaters.Activities
{
    public interface ILikeOnEpisodeActivityUpdater : ILikeOnItemActivityUpdater
    {
        void Add(string seriesId, string seasonId, string episodeId, string likerId);
    }
}
