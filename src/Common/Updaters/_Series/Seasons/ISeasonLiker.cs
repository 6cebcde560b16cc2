/*
 * Contract liking or unliking a season, chosen by the toLike flag.
 */
namespace Common.Updaters._Series.Seasons
{
    public interface ISeasonLiker
    {
        void Like(string liker, string seriesId, string seasonId, bool toLike);
    }
}
