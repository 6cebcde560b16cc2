/*
 * Contract liking or unliking an episode by its location, chosen by the tolike flag.
 */
namespace Common.Updaters._Series.Seasons.Episodes
{
    public interface IEpisodeLiker
    {
        void Like(string liker, string seriesId, string seasonId, string episodeId, bool tolike);
    }
}
