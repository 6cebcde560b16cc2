/*
 * Adds and removes comments on a critic attached to one episode of a series, keeping two copies in
 * step: the critic stored in the series itself and the matching critic entry in the commentator's
 * liked-series tree. Both methods first walk series, season, episode and critic by id and throw a
 * plain Exception when a level is missing, then change the user and series records and save each
 * through its updater. Adding also records an activity for the commentator, and removing deletes
 * that activity by comment id. Every service is resolved from the Unity container on each call.
 */
using System;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Core.Users.Critics.Comments
{
    public class EpisodeCriticCommentHandler : CriticCommentHandler, IEpisodeCriticCommentHandler
    {
        /// <summary>
        /// commentatorId must name an existing user, or the call throws before anything is changed;
        /// ownerCritic is used only when the activity is recorded.
        /// </summary>
        public LocalComment AddComment(string ownerCritic, string filmId, string seasonId, string episodeId, Guid criticId, string commentatorId, string comment)
        {
            var series = Container.Resolve<Providers._Series.ISeriesProvider>().GetSeriesId(filmId);

            if (series == null)
            {
                throw new Exception($"series {filmId} does longer exist");
            }

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {filmId} movie's does longer exist");
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for {filmId} movie's does longer exist");
            }

            var user = Container.Resolve<Providers.Users.IUserProvider>().GetUserByIdentifier(commentatorId);
            if (user == null)
            {
                throw new Exception($"user with {commentatorId} does longer exist");
            }

            var evalutedItem = episode.Critics?.FirstOrDefault(a => a.Id == criticId);

            if (evalutedItem == null)
            {
                throw new Exception($"critic {criticId} for movie {series.Id} does longer exist");
            }

            // Each provider works from the result of the one before it (series, then season, then
            // episode, then critic), so this order must be kept; the first two are resolved with a
            // parameter built from the user by GetUserParameter.
            var seriesLiked = Container.Resolve<Factories.ISeriesLikedAdderProvider>(GetUserParameter(user)).GetSeries(series);

            var seasonElement = Container.Resolve<ISeasonAdderProvider>().GetSeason(seriesLiked, season);

            var episodeElement = Container.Resolve<IEpisodeAdderProvider>().GetEpisode(seasonElement, episode);

            var critic = Container.Resolve<ICriticAdderProvider>().GetCritic(episodeElement, criticId);

            // The same comment object is attached to both critic copies, so both carry one Id,
            // which Remove and the activity record later match on.
            var comm = Container.Resolve<Updaters.Notes.ICommentFactory>().CreateComment(commentatorId, comment);

            Container.Resolve<Updaters.Notes.IElementCommentBuilder>().AddComment(critic, comm);

            // The user record is saved before the series critic gets the comment, and the series
            // is saved after that.
            Container.Resolve<Updaters.Users.IUserUpdater>().UpdateUser(user);

            Container.Resolve<Updaters.Notes.IElementCommentBuilder>().AddComment(evalutedItem, comm);

            Container.Resolve<Updaters._Series.ISeriesUpdater>().Update(series);

            // The activity stores the film, the critic's owner, the critic id, the comment id and
            // its commentator, plus the season and episode ids.
            Container.Resolve<Updaters.Activities.Critics.ICommentOnCritricEpisodeActivityUpdater>(GetUserParameter(user)).Add(filmId,
                ownerCritic, criticId, comm.Id, comm.Commentator, seasonId, episodeId);

            return comm;
        }

        /// <summary>
        /// A missing series, season, episode or critic throws, but an unknown comment id returns
        /// without saving anything, so a second removal of the same id does nothing.
        /// </summary>
        public void Remove(Guid id, string filmId, string seasonId, string episodeId, Guid criticId)
        {
            var series = Container.Resolve<Providers._Series.ISeriesProvider>().GetSeriesId(filmId);

            if (series == null)
            {
                throw new Exception($"series with {filmId} dose longer exist");
            }

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {filmId} movie's does longer exist");
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for {filmId} movie's does longer exist");
            }

            var evalutedItem = episode.Critics?.FirstOrDefault(a => a.Id == criticId);

            if (evalutedItem == null)
            {
                throw new Exception($"critic {criticId} for movie {series.Id} does longer exist");
            }

            var comment = evalutedItem.Comments?.FirstOrDefault(a => a.Id == id);

            if (comment == null)
            {
                return;
            }

            // The series copy is removed and saved first; the user side is then found through the
            // comment's Commentator, not through whoever made this call.
            Container.Resolve<Updaters.Notes.IElementCommentBuilder>().RemoveComment(evalutedItem, id);

            Container.Resolve<Updaters._Series.ISeriesUpdater>().Update(series);

            var user = Container.Resolve<Providers.Users.IUserProvider>().GetUserByIdentifier(comment.Commentator);

            // Any absent level (user, liked series, season, episode or critic entry) makes this
            // null, and then the user's copy is left alone and the user is not saved.
            var like = user?.Series.Elements.FirstOrDefault(a => a.Series.Id == series.Id)?.SeasonLikeds
                ?.FirstOrDefault(a => a.Season?.Id == seasonId)?.EpisodeLikeds?.FirstOrDefault(a => a.Episode?.Id == episodeId)?.Critics?.FirstOrDefault(a => a.Id == criticId);

            if (like != null)
            {
                Container.Resolve<Updaters.Notes.IElementCommentBuilder>().RemoveComment(like, id);
                Container.Resolve<Updaters.Users.IUserUpdater>().UpdateUser(user);
            }

            // Removing the activity needs the user for GetUserParameter, so it is skipped when the
            // commentator no longer resolves.
            if (user == null)
            {
                return;
            }
            Common.Containers.UnityContainerCommon.GetContainer()
                .Resolve<Updaters.Activities.Critics.ICommentOnCritricEpisodeActivityUpdater>(GetUserParameter(user))
                    .Remove(id);
        }
    }
}
