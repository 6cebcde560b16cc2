/*
 * Series counterpart of the movie handler: it adds a comment both to a series critic and to the
 * commenter's own copy of that critic, or removes it from both. Changes are saved through the
 * series and user updaters, and a commenting activity typed as Series is recorded or dropped.
 * Lookups throw when the series or critic is missing.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Factories;
using Common.Providers._Series;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.Updaters._Series;
using Common.Updaters.Activities.Critics;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;

namespace Common.Core.Users.Critics.Comments
{
    public class SeriesCriticCommentHandler : CriticCommentHandler, IFilmCriticCommentHandler
    {
        /// <summary>
        /// Only the series, commenter and critic are checked. ownerCritic is passed to the activity
        /// without being looked up.
        /// </summary>
        public LocalComment AddComment(string ownerCritic, string filmId, Guid criticId, string commentatorId, string comment)
        {
            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(filmId);
            if (series == null) throw new Exception($"series {filmId} does longer exist");

            var commenter = Container.Resolve<IUserProvider>().GetUserByIdentifier(commentatorId);
            if (commenter == null) throw new Exception($"user with {commentatorId} does longer exist");

            var critic = series.Critics?.FirstOrDefault(a => a.Id == criticId);
            if (critic == null)
                throw new Exception($"critic {criticId} for movie {series.Id} does longer exist");

            var element = Container.Resolve<ISeriesLikedAdderProvider>(GetUserParameter(commenter)).GetSeries(series);
            var like = Container.Resolve<ICriticAdderProvider>().GetCritic(element, criticId);

            // Sharing one comment object gives both copies the same Id, so both can be removed
            // later.
            var addComment = Container.Resolve<ICommentFactory>().CreateComment(commentatorId, comment);
            Container.Resolve<IElementCommentBuilder>().AddComment(like, addComment);
            Container.Resolve<IUserUpdater>().UpdateUser(commenter);

            Container.Resolve<IElementCommentBuilder>().AddComment(critic, addComment);
            Container.Resolve<ISeriesUpdater>().Update(series);

            UnityContainerCommon.GetContainer()
                .Resolve<ICommentOnCriticMovieActivityUpdater>(GetUserParameter(commenter))
                .Add(criticId, filmId, ownerCritic, addComment.Id, addComment.Commentator, CommentOnCriticFilmType.Series);
            return addComment;
        }

        /// <summary>
        /// Returns silently when the critic has no comment with this id, so a repeated removal
        /// changes nothing.
        /// </summary>
        public void Remove(Guid id, string filmId, Guid criticId)
        {
            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(filmId);
            if (series == null)
                throw new Exception($"series with {filmId} dose longer exist");


            var critic = series.Critics?.FirstOrDefault(a => a.Id == criticId);
            if (critic == null)
                throw new Exception($"critic {criticId} for movie {series.Id} does longer exist");

            var comment = critic.Comments?.FirstOrDefault(a => a.Id == id);
            if (comment == null)
            {
                return;
            }
            Container.Resolve<IElementCommentBuilder>().RemoveComment(critic, id);
            Container.Resolve<ISeriesUpdater>().Update(series);

            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(comment.Commentator);
            // The commenter's entry is matched by series Id. That removal and the user save are
            // skipped when the user or the critic copy is missing.
            var seriesLiked = user?.Series.Elements.FirstOrDefault(a => a.Series.Id == series.Id);
            var itemCritic = seriesLiked?.Critics?.FirstOrDefault(a => a.Id == criticId);
            if (itemCritic != null)
            {
                Container.Resolve<IElementCommentBuilder>().RemoveComment(itemCritic, id);
                Container.Resolve<IUserUpdater>().UpdateUser(user);
            }

            // The activity updater is resolved with the user as its parameter, so it cannot be
            // reached when no user was found.
            if (user == null) return;

            UnityContainerCommon.GetContainer()
                .Resolve<ICommentOnCriticMovieActivityUpdater>(GetUserParameter(user))
                .Remove(id);
        }
    }
}
