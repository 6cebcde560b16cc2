/*
 * Declares the like-on-critic contracts: a factory that fills an ActivityData from an existing
 * element, and film, season and episode updaters that add the like activity.
 */
using System;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities.Critics
{
    public interface ILikeOnCriticFilmFactory
    {
        ActivityData CreateData(ActivityData element, Guid criticId, string filmId, string userCritic, string liker, ICriticOnEnityType type);
    }

    /// <summary>
    /// All three updaters inherit Remove by critic id and liker id, so removing a like needs no
    /// film, season or episode ids.
    /// </summary>
    public interface ILikeOnCritricEpisodeActivityUpdater : ILikeOnCriticEntityActivityUpdater
    {
        void Add(string ownerCritic, string filmId, Guid criticId, string liker, string seasonId, string episodeId);
    }

    public interface ILikeOnCritricFilmActivityUpdater : ILikeOnCriticEntityActivityUpdater
    {
        /// <summary>
        /// The type argument reuses ICriticOnEnityType, whose like values separate movies from
        /// series.
        /// </summary>
        void Add(string ownerCritic, string filmId, Guid criticId,string liker, ICriticOnEnityType type);
    }
    public interface ILikeOnCritricSeasonActivityUpdater : ILikeOnCriticEntityActivityUpdater
    {
        void Add(string ownerCritic, string filmId, Guid criticId, string liker, string seasonId);
    }
}
