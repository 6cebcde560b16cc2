/*
 * Contract returning the liked season record within a liked series that corresponds to a given
 * Season.
 */
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Users.Critics
{
    public interface ISeasonAdderProvider {
        SeasonLiked GetSeason(SeriesLiked series, Season season);
    }
}
