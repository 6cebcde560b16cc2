/*
 * Turns a base ActivityData into a like on a critic of a movie or a series. filmId becomes MovieId
 * or SeriesId, and the critic id, the critic's owner and the liker are copied.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Critics;

namespace Common.Updaters.Activities.Critics
{
    public class LikeOnCriticFilmFactory : ILikeOnCriticFilmFactory
    {
        public ActivityData CreateData(ActivityData element, Guid criticId, string filmId, string userCritic, string liker, ICriticOnEnityType type)
        {
            switch (type)
            {
                case ICriticOnEnityType.LikeOnCriticMovie:
                    return new LikeOnCriticMovieData(element)
                    {
                        CriticId = criticId,
                        MovieId = filmId,
                        UserCritic = userCritic,
                        Liker = liker
                    };
                case ICriticOnEnityType.LikeOnCriticSeries:
                    return new LikeOnCriticSeriesData(element)
                    {
                        CriticId = criticId,
                        SeriesId = filmId,
                        UserCritic = userCritic,
                        Liker = liker
                    };
                // The CriticOnMovie and CriticOnSeries values of the same enum end up here,
                // because this factory only accepts the two Like values.
                default:
                    throw new InvalidOperationException(nameof(type));
            }
        }
    }
}
