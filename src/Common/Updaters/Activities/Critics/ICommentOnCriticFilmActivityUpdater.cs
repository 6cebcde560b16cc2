/*
 * Declares the activity contracts for comments made on critics: a factory that fills an
 * ActivityData from an existing element and ids, movie, episode and season updaters that add the
 * activity, and a Movie/Series type selector.
 */
using System;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities.Critics
{
    public interface ICommentOnCriticFilmFactory
    {
        ActivityData CreateData(ActivityData element, Guid criticId, string filmId, string criticUser, Guid commentId,
            string commentatorId, CommentOnCriticFilmType type);
    }

    /// <summary>
    /// All three updaters here share Remove by comment id through ICommentActivityUpdater, so
    /// removal never needs film, season or episode ids.
    /// </summary>
    public interface ICommentOnCriticMovieActivityUpdater : ICommentActivityUpdater
    {
        void Add(Guid criticId, string filmId, string criticUser, Guid commentId, string commentatorId,
            CommentOnCriticFilmType type);
    }

    public interface ICommentOnCritricEpisodeActivityUpdater : ICommentActivityUpdater
    {
        void Add(string filmId, string userCritic, Guid criticId, Guid commentId, string commentatorId,
            string seasonId, string episodeId);
    }
    public interface ICommentOnCritricSeasonActivityUpdater : ICommentActivityUpdater
    {
        void Add(string filmId, string userCritic, Guid criticId, Guid commentId, string commentatorId, string seasonId);
    }
    public enum CommentOnCriticFilmType
    {
        Movie,
        Series
    }
}
