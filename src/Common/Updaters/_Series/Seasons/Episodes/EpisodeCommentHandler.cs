/*
 * Adds and removes comments and one-level replies on an episode of a series, keeping two copies in
 * step: the episode's own comment list inside the series, and the matching episode entry in a
 * user's liked-series tree. Each public method first walks from series to season to episode by id
 * and throws if any step is missing. It then edits the series side through IElementCommentBuilder
 * and saves it with ISeriesUpdater, and then edits the user side and saves it with IUserUpdater.
 * Top-level comments also record or drop an activity entry for the commenting user. All services
 * come from the Unity container inherited from ItemCommentHandler.
 */
using System;
using System.Linq;

using Common.Core.Users.Critics;
using Common.Factories;
using Common.Providers;
using Common.Providers._Series;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Common.Updaters.Activities;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Common.Updaters.Users;

using Unity;

namespace Common.Updaters._Series.Seasons.Episodes
{
    /// <summary>
    /// Declares no fields of its own; every call resolves its services from the inherited
    /// Container.
    /// </summary>
    public class EpisodeCommentHandler : ItemCommentHandler, IEpisodeCommentHandler
    {
        /// <summary>
        /// Returns the new comment after it is stored on the episode and on the commenter's
        /// liked-episode entry, and logged as activity. Throws before any change if the series,
        /// season, episode or commentator cannot be found.
        /// </summary>
        public LocalComment AddComment(string entityId, string seasonId, string episodeId, string commentator, string comment)
        {
            ISeriesProvider seriesProvider = this.Container.Resolve<ISeriesProvider>();

            Series series = seriesProvider.GetSeriesId(entityId);

            if (series == null)
            {
                throw new Exception($"series with {entityId} does longer exist");
            }

            // The season and episode are matched by Id equality. A null Seasons or Episodes list
            // yields null, so it ends in the same exception as a missing id.
            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {entityId} movie's does longer exist");
            }

            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {entityId}  does longer exist");
            }

            IUserProvider userProvider = this.Container.Resolve<IUserProvider>();

            UserConversations user = userProvider.GetUserByIdentifier(commentator);

            if (user == null)
            {
                throw new Exception($"user with {commentator} does longer exist");
            }

            // Resolved with a parameter built from the commenter by GetUserParameter, so the chain
            // below works on that user's liked series. The season and episode providers then take
            // that user's nodes as input.
            ISeriesLikedAdderProvider seriesLikedAdder = this.Container.Resolve<ISeriesLikedAdderProvider>(this.GetUserParameter(user));
            ISeasonAdderProvider seasonAdderProvider = this.Container.Resolve<ISeasonAdderProvider>();
            IEpisodeAdderProvider episodeAdderProvider = this.Container.Resolve<IEpisodeAdderProvider>();

            SeriesLiked seriesLiked = seriesLikedAdder.GetSeries(series);
            SeasonLiked seasonLiked = seasonAdderProvider.GetSeason(seriesLiked, season);
            EpisodeLiked episodeLiked = episodeAdderProvider.GetEpisode(seasonLiked, episode);

            ICommentFactory commentFactory = this.Container.Resolve<ICommentFactory>();

            LocalComment localComment = commentFactory.CreateComment(commentator, comment);

            IElementCommentBuilder commentBuilder = this.Container.Resolve<IElementCommentBuilder>();

            // The same LocalComment instance goes into both the episode and the user's entry, so
            // both copies carry one Id. Remove later uses that Id to find the comment on both
            // sides.
            commentBuilder.AddComment(episode, localComment);

            commentBuilder.AddComment(episodeLiked, localComment);

            IUserUpdater userUpdater = this.Container.Resolve<IUserUpdater>();

            // The user and the series are saved by separate calls, user first, with no shared
            // transaction in this method.
            userUpdater.UpdateUser(user);

            ISeriesUpdater seriesUpdater = this.Container.Resolve<ISeriesUpdater>();

            seriesUpdater.Update(series);

            ICommentOnEpisodeActivityUpdater activityUpdater = this.Container.Resolve<ICommentOnEpisodeActivityUpdater>(this.GetUserParameter(user));

            // The activity stores the comment id together with the full series, season and episode
            // path, so Remove can later drop it by comment id alone.
            activityUpdater.Add(localComment.Id, entityId, seasonId, episodeId, localComment.Commentator);

            return localComment;
        }

        /// <summary>
        /// Removes a top-level comment by id. Throws when the series, season or episode is missing.
        /// Returns without saving anything when the episode has no comment with that id, so a
        /// second call with the same id does nothing.
        /// </summary>
        public void Remove(Guid id, string entityId, string seasonId, string episodeId)
        {
            ISeriesProvider seriesProvider = this.Container.Resolve<ISeriesProvider>();

            Series series = seriesProvider.GetSeriesId(entityId);

            if (series == null)
            {
                throw new Exception($"movie with {entityId} dose longer exist");
            }

            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {entityId} movie's does longer exist");
            }

            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {entityId}  does longer exist");
            }

            LocalComment removedComment = episode.Comments?.FirstOrDefault(a => a.Id == id);

            if (removedComment == null)
            {
                return;
            }

            IElementCommentBuilder commentBuilder = this.Container.Resolve<IElementCommentBuilder>();
            IUserProvider userProvider = this.Container.Resolve<IUserProvider>();

            // The author is taken from the stored comment, not passed in. If that user no longer
            // exists, user is null, the liked-tree and activity steps are skipped, and only the
            // series copy is removed.
            UserConversations user = userProvider.GetUserByIdentifier(removedComment.Commentator);

            // Unlike AddComment, this searches the user's existing liked tree directly instead of
            // going through the adder providers. The null-conditionals at the season and episode
            // levels make a missing entry end as null rather than throw.
            SeriesLiked seriesLiked = user?.Series.Elements.FirstOrDefault(a => a.Series?.Id == entityId);

            if (seriesLiked != null)
            {
                EpisodeLiked episodeLiked = seriesLiked.SeasonLikeds?.FirstOrDefault(a => a.Season?.Id == seasonId)?.EpisodeLikeds?.FirstOrDefault(a => a.Episode?.Id == episodeId);

                if (episodeLiked != null)
                {
                    commentBuilder.RemoveComment(episodeLiked, id);
                }

                // The user is saved whenever the liked series was found, even if no matching
                // episode entry held the comment.
                IUserUpdater userUpdater = this.Container.Resolve<IUserUpdater>();

                userUpdater.UpdateUser(user);
            }

            commentBuilder.RemoveComment(episode, id);

            ISeriesUpdater seriesUpdater = this.Container.Resolve<ISeriesUpdater>();

            seriesUpdater.Update(series);

            if (user == null)
            {
                return;
            }

            // The activity is removed by comment id, the same id AddComment logged it under.
            ICommentOnEpisodeActivityUpdater activityUpdater = this.Container.Resolve<ICommentOnEpisodeActivityUpdater>(this.GetUserParameter(user));

            activityUpdater.Remove(removedComment.Id);
        }

        /// <summary>
        /// Adds a reply under an existing top-level comment of the episode. The reply goes onto the
        /// parent in the series and, when present, onto the parent's copy in the liked tree of the
        /// parent comment's author, not the replier's. No activity entry is written and the
        /// replier's user record is not saved.
        /// </summary>
        public LocalComment AddCommentToComment(
            string entityId,
            string seasonId,
            string episodeId,
            Guid commentParentId,
            string commentator,
            string comment)
        {
            ISeriesProvider seriesProvider = this.Container.Resolve<ISeriesProvider>();

            Series series = seriesProvider.GetSeriesId(entityId);

            if (series == null)
            {
                throw new Exception($"movie with {entityId} does longer exist");
            }

            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {entityId} movie's does longer exist");
            }

            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {entityId}  does longer exist");
            }

            IElementCommentBuilder commentBuilder = this.Container.Resolve<IElementCommentBuilder>();
            IUserProvider userProvider = this.Container.Resolve<IUserProvider>();
            ICommentFactory commentFactory = this.Container.Resolve<ICommentFactory>();

            // The reply object is built before the checks below, but nothing is stored until all
            // of them pass, so a failed check changes no data.
            LocalComment localComment = commentFactory.CreateComment(commentator, comment);

            // Only direct comments of the episode are searched, and Comments is read without a
            // null check, so the episode must have a comments list. For example, passing the id of
            // an existing reply as the parent throws here, because nested comments are not
            // searched.
            LocalComment parent = episode.Comments.FirstOrDefault(a => a.Id == commentParentId);

            if (parent == null)
            {
                throw new Exception($"comment with {commentParentId} does longer exist");
            }

            UserConversations parentUser = userProvider.GetUserByIdentifier(parent.Commentator);

            if (parentUser == null)
            {
                throw new Exception($"user with {parent.Commentator} does longer exist");
            }

            // The replier only has to exist; its record is not used after this check.
            UserConversations commenter = userProvider.GetUserByIdentifier(commentator);

            if (commenter == null)
            {
                throw new Exception($"user with {commentator} does longer exist");
            }

            // The series side is saved before the parent author's tree is touched, so the reply
            // stays on the episode even if the liked-side steps below stop early.
            commentBuilder.AddComment(parent, localComment);
            ISeriesUpdater seriesUpdater = this.Container.Resolve<ISeriesUpdater>();
            seriesUpdater.Update(series);

            // Resolved with the parent author's parameter, so the liked tree navigated below
            // belongs to the author, not the replier.
            ISeriesLikedAdderProvider seriesLikedAdder = this.Container.Resolve<ISeriesLikedAdderProvider>(this.GetUserParameter(parentUser));
            ISeasonAdderProvider seasonAdderProvider = this.Container.Resolve<ISeasonAdderProvider>();
            IEpisodeAdderProvider episodeAdderProvider = this.Container.Resolve<IEpisodeAdderProvider>();

            SeriesLiked seriesLiked = seriesLikedAdder.GetSeries(series);
            SeasonLiked seasonLiked = seasonAdderProvider.GetSeason(seriesLiked, season);
            EpisodeLiked episodeLiked = episodeAdderProvider.GetEpisode(seasonLiked, episode);

            // If the author's episode entry does not hold the parent comment, the reply stays only
            // in the series and the user is not saved.
            LocalComment likedParent = episodeLiked.Comments.FirstOrDefault(a => a.Id == commentParentId);

            if (likedParent == null)
            {
                return localComment;
            }

            commentBuilder.AddComment(likedParent, localComment);
            IUserUpdater userUpdater = this.Container.Resolve<IUserUpdater>();
            userUpdater.UpdateUser(parentUser);

            return localComment;
        }

        /// <summary>
        /// Removes a direct reply from a top-level comment. Throws when the path, the parent
        /// comment or the reply is missing. It then removes the reply from the series, saves it,
        /// and repeats the removal in the parent author's liked tree.
        /// </summary>
        public void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId, string seasonId, string episodeId)
        {
            ISeriesProvider seriesProvider = this.Container.Resolve<ISeriesProvider>();

            Series series = seriesProvider.GetSeriesId(entityId);

            if (series == null)
            {
                throw new Exception($"movie with {entityId} does longer exist");
            }

            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {entityId} movie's does longer exist");
            }

            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {entityId}  does longer exist");
            }

            LocalComment parentComment = episode.Comments.FirstOrDefault(a => a.Id == commentParentId);

            if (parentComment == null)
            {
                throw new Exception($"comment with {commentParentId} does longer exist");
            }

            // Only the parent's direct replies are searched, so an id nested deeper counts as
            // missing and throws.
            LocalComment commentToRemove = parentComment.Comments.FirstOrDefault(a => a.Id == commentId);

            if (commentToRemove == null)
            {
                throw new Exception($"comment with {commentParentId} does longer contain comment with {commentId}");
            }

            IElementCommentBuilder commentBuilder = this.Container.Resolve<IElementCommentBuilder>();
            IUserProvider userProvider = this.Container.Resolve<IUserProvider>();

            commentBuilder.RemoveComment(parentComment, commentId);

            ISeriesUpdater seriesUpdater = this.Container.Resolve<ISeriesUpdater>();

            seriesUpdater.Update(series);

            // This check runs after the series has been saved, so throwing here leaves the reply
            // already removed from the series copy.
            UserConversations parentUser = userProvider.GetUserByIdentifier(parentComment.Commentator);

            if (parentUser == null)
            {
                throw new Exception($"user with {parentComment.Commentator} does longer exist");
            }

            ISeriesLikedAdderProvider seriesLikedAdder = this.Container.Resolve<ISeriesLikedAdderProvider>(this.GetUserParameter(parentUser));

            SeriesLiked seriesLiked = seriesLikedAdder.GetSeries(series);
            // The season and episode entries are found by searching the author's existing liked
            // tree rather than through the adder providers. A missing node ends as null and leads
            // to the early return below, without saving the user.
            SeasonLiked seasonLiked = seriesLiked.SeasonLikeds?.FirstOrDefault(a => a.Season?.Id == seasonId);
            EpisodeLiked episodeLiked = seasonLiked?.EpisodeLikeds?.FirstOrDefault(a => a.Episode?.Id == episodeId);

            LocalComment parent = episodeLiked?.Comments.FirstOrDefault(a => a.Id == commentParentId);

            if (parent == null)
            {
                return;
            }

            commentBuilder.RemoveComment(parent, commentId);
            IUserUpdater userUpdater = this.Container.Resolve<IUserUpdater>();
            userUpdater.UpdateUser(parentUser);

            UserConversations commenter = userProvider.GetUserByIdentifier(commentToRemove.Commentator);

            if (commenter == null)
            {
                return;
            }
        }
    }
}
