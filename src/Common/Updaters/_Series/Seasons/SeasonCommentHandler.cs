/*
 * Adds and removes comments on one season of a series, and replies nested under those comments.
 * Each comment is kept twice: in the season's own comment list and in the matching season entry of
 * a user's record of liked series, reached through the provider resolved with GetUserParameter.
 * Every method first finds the series by id and then the season, throwing when either is missing.
 * It then edits both copies through the comment builder and saves the changes with the series and
 * user updaters. Top-level add and remove also record or withdraw an activity entry for the
 * commenting user.
 */
using System;
using System.Linq;
using Common.Exceptions;
using Common.Updaters.Activities;
using Unity;

namespace Common.Updaters._Series.Seasons
{
    public class SeasonCommentHandler : Movies.ItemCommentHandler, ISeasonCommentHandler
    {
        public Common.SharedObject.LocalComment AddComment(string entityId, string seasonId, string commentator, string comment)
        {
            // A null result means no series exists for entityId, which stops the call before
            // anything is changed.
            var series = Container.Resolve<Providers._Series.ISeriesProvider>().GetSeriesId(entityId);

            if (series == null)
            {
                throw new Exception($"series with {entityId} does longer exist");
            }

            // A null Seasons list is treated the same as a season id that is not found.
            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {entityId} movie's does longer exist");
            }

            var user = Container.Resolve<Providers.Users.IUserProvider>().GetUserByIdentifier(commentator);

            if (user == null)
            {
                throw new Exception($"user with {commentator} does longer exist");
            }

            // This gets the commentator's own entry for this series, and the next line gets the
            // season entry inside it, which holds the user-side copy of the comment.
            var seriesLiked = Container.Resolve<Factories.ISeriesLikedAdderProvider>( GetUserParameter(user)).GetSeries(series);
            var seasonLiked = Container.Resolve<Core.Users.Critics.ISeasonAdderProvider>().GetSeason(seriesLiked, season);

            // One comment is created and given to both builders below, so the season copy and the
            // user copy share the same Id that Remove later matches on.
            var localComment = Container.Resolve<Updaters.Notes.ICommentFactory>().CreateComment(commentator, comment);

            var localCommentBuilder = Container.Resolve<Notes.IElementCommentBuilder>();

            localCommentBuilder.AddComment(season, localComment);
            localCommentBuilder.AddComment(seasonLiked, localComment);

            // The user is saved first, then the series, and the activity is written only after
            // both saves have returned.
            Container.Resolve<Users.IUserUpdater>().UpdateUser(user);
            Container.Resolve<ISeriesUpdater>().Update(series);

            Container.Resolve<ICommentOnSeasonActivityUpdater>( GetUserParameter(user)).Add(localComment.Id, entityId, seasonId, localComment.Commentator);

            return localComment;
        }

        public void Remove(Guid id, string entityId, string seasonId)
        {
            var series = Container.Resolve<Providers._Series.ISeriesProvider>().GetSeriesId(entityId);

            if (series == null)
            {
                throw new Exception($"movie with {entityId} dose longer exist");
            }

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {entityId} movie's does longer exist");
            }

            // An unknown comment id returns quietly, while a missing series or season throws.
            var comment = season.Comments?.FirstOrDefault(a => a.Id == id);

            if (comment == null)
            {
                return;
            }

            var localCommentBuilder = Container.Resolve<Notes.IElementCommentBuilder>();
            // This looks up the comment's author, not the caller, because the author's record
            // holds the second copy.
            var commentator = Container.Resolve<Providers.Users.IUserProvider>().GetUserByIdentifier(comment.Commentator);
            // If the author no longer exists, the user-side removal is skipped, but the season
            // copy is still removed below.
            var seriesLiked = commentator?.Series.Elements.FirstOrDefault(a => a.Series?.Id == entityId);

            if (seriesLiked != null)
            {
                var seasonLiked = seriesLiked.SeasonLikeds?.FirstOrDefault(a => a.Season?.Id == seasonId);

                if (seasonLiked != null)
                {
                    localCommentBuilder.RemoveComment(seasonLiked, id);
                }

                // The user is saved whenever the series entry exists, even if no season entry
                // matched.
                Container.Resolve<Users.IUserUpdater>().UpdateUser(commentator);
            }

            localCommentBuilder.RemoveComment(season, id);

            Container.Resolve<ISeriesUpdater>().Update(series);

            // The activity updater needs the user for GetUserParameter, so it is skipped when the
            // author was not found.
            if (commentator == null) return;

            Container.Resolve<ICommentOnSeasonActivityUpdater>( GetUserParameter(commentator)).Remove(comment.Id);
        }

        public Common.SharedObject.LocalComment AddCommentToComment(string entityId, string seasonId, Guid commentParentId, string commentator, string comment)
        {
            var series =   Container.Resolve<Providers._Series.ISeriesProvider>().GetSeriesId(entityId);

            if (series == null)
            {
                throw new Exception($"movie with {entityId} does longer exist");
            }

            var season =  series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {entityId} movie's does longer exist");
            }

            var localCommentBuilder = Container.Resolve<Notes.IElementCommentBuilder>();
            var userProvider = Container.Resolve<Providers.Users.IUserProvider>();

            var localComment = Container.Resolve<Updaters.Notes.ICommentFactory>().CreateComment(commentator, comment);
            // The parent must be a top-level comment of this season, because replies are not
            // searched.
            var parentComment = season.Comments.FirstOrDefault(a => a.Id == commentParentId);

            if (parentComment == null)
            {
                throw new Exception($"comment with {commentParentId} does longer exist");
            }

            // The reply is mirrored into the parent comment author's record, not the replier's.
            var parentCommentator = userProvider.GetUserByIdentifier(parentComment.Commentator);

            if (parentCommentator == null)
            {
                throw new Exception($"user with {parentComment.Commentator} does longer exist");
            }

            // The replier only has to exist; their own record is not changed.
            var commentatorSource = userProvider.GetUserByIdentifier(commentator);

            if (commentatorSource == null)
            {
                throw new Exception($"user with {commentator} does longer exist");
            }

            // The season side is saved before the user side is looked up, so a later return or
            // exception leaves the reply stored on the season only.
            localCommentBuilder.AddComment(parentComment, localComment);
            Container.Resolve<ISeriesUpdater>().Update(series);

            var seriesLiked = Container.Resolve<Factories.ISeriesLikedAdderProvider>( GetUserParameter(parentCommentator)).GetSeries(series);
            var seasonLiked = Container.Resolve<Core.Users.Critics.ISeasonAdderProvider>().GetSeason(seriesLiked, season);
            var likedParentComment = seasonLiked.Comments.FirstOrDefault(a => a.Id == commentParentId);

            // If the parent author's season entry lacks the parent comment, only the season copy
            // gets the reply.
            if (likedParentComment == null)
            {
                return localComment;
            }

            localCommentBuilder.AddComment(likedParentComment, localComment);
            Container.Resolve<Users.IUserUpdater>().UpdateUser(parentCommentator);

            return localComment;
        }

        public void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId, string seasonId)
        {
            var series = Container.Resolve<Providers._Series.ISeriesProvider>().GetSeriesId(entityId);

            if (series == null)
            {
                throw new Exception($"movie with {entityId} does longer exist");
            }

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {entityId} movie's does longer exist");
            }

            var parentComment = season.Comments.FirstOrDefault(a => a.Id == commentParentId);

            if (parentComment == null)
            {
                throw new Exception($"comment with {commentParentId} does longer exist");
            }

            // A reply id that is not under this parent throws, unlike Remove, which returns when
            // the comment is missing.
            var commentToRemove = parentComment.Comments.FirstOrDefault(a => a.Id == commentId);

            if (commentToRemove == null)
            {
                throw new Exception($"comment with {commentParentId} does longer contain comment with {commentId}");
            }

            var localCommentBuilder = Container.Resolve<Notes.IElementCommentBuilder>();
            var userProvider = Container.Resolve<Providers.Users.IUserProvider>();

            // The reply is removed from the season and saved before the parent author is checked,
            // so an exception at the next check comes after the series has already changed.
            localCommentBuilder.RemoveComment(parentComment, commentId);
            Container.Resolve<ISeriesUpdater>().Update(series);

            var commentator = userProvider.GetUserByIdentifier(parentComment.Commentator);

            if (commentator == null)
            {
                throw new Exception($"user with {parentComment.Commentator} does longer exist");
            }

            // Walks from the parent author's series entry to the matching season entry's comments;
            // any missing step gives null and ends the method below.
            var comments = Container.Resolve<Factories.ISeriesLikedAdderProvider>( GetUserParameter(commentator)).GetSeries(series).SeasonLikeds?.FirstOrDefault(a => a.Season?.Id == seasonId)?.Comments;


            var likedParentComment = comments?.FirstOrDefault(a => a.Id == commentParentId);

            if (likedParentComment == null) return;

            localCommentBuilder.RemoveComment(likedParentComment, commentId);
            Container.Resolve<Users.IUserUpdater>().UpdateUser(commentator);

            var commenter = userProvider.GetUserByIdentifier( commentToRemove.Commentator);

            if (commenter == null)
            {
                return;
            }
        }
    }
}
