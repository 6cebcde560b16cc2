/*
 * Returns the series' liked-season entry for a season, matched on Season Id, creating the
 * SeasonLikeds list if it is null and adding one built by ISeasonLikedFactory when absent, the
 * same lookup as for episodes one level up.
 */
using System.Linq;
using Common.Containers;
using Common.Factories;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Unity;

namespace Common.Core.Users.Critics
{
    public class SeasonAdderProvider :IAdderProvider, ISeasonAdderProvider
    {
        public SeasonLiked GetSeason(SeriesLiked series, Season season)
        {
            var seasonLiked = series.SeasonLikeds?.FirstOrDefault(a=>a.Season?.Id == season.Id);
            if (seasonLiked == null)
            {
                series.SeasonLikeds = series.SeasonLikeds ?? new System.Collections.Generic.List<SeasonLiked>();
                seasonLiked = Container.Resolve<ISeasonLikedFactory>().Create(season);
                series.SeasonLikeds.Add(seasonLiked);
            }
            return seasonLiked;
        }
    }
}
