/*
 * Declares a factory that fills an ActivityData for a critic on a film, and the enumeration
 * distinguishing critics and likes on critics for movies and series.
 */
using System;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities.Critics
{
    public interface ICriticOnFilmFactory
    {
        ActivityData CreateData(ActivityData element, Guid criticId, string filmId, string userCritic, ICriticOnEnityType type);
    }
    public enum ICriticOnEnityType
    {
        CriticOnMovie,
        CriticOnSeries,
        LikeOnCriticMovie,
        LikeOnCriticSeries
    }
}
