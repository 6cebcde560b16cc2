/*
 * Turns a base ActivityData into a critic activity for a movie or a series, depending on type.
 * filmId becomes MovieId or SeriesId, and the critic id and critic's user are copied.
 */
using System;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Common.SharedObject.Critics;

namespace Common.Updaters.Activities.Critics
{
    public class CriticOnFilmFactory : ICriticOnFilmFactory
    {
        public ActivityData CreateData(ActivityData element, Guid criticId, string filmId, string userCritic, ICriticOnEnityType type)
        {
            switch (type)
            {
                case ICriticOnEnityType.CriticOnMovie:
                    return new CriticOnMovieData(element)
                    {
                        CriticId = criticId,
                        MovieId = filmId,
                        UserCritic = userCritic,
                    };
                case ICriticOnEnityType.CriticOnSeries:
                    return new CriticOnSeriesData(element)
                    {
                        CriticId = criticId,
                        SeriesId = filmId,
                        UserCritic = userCritic,

                    };
                // The shared enum also holds the Like values, for example LikeOnCriticMovie. Those
                // throw here, because this factory only handles CriticOnMovie and CriticOnSeries.
                default:
                    throw new InvalidOperationException(nameof(type));
            }
        }
    }
}
