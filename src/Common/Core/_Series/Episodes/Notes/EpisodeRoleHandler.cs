/*
 * Records a user's degree on an actor's role in a series episode, plus descriptions, likes,
 * comments and replies on such notes, keeping two copies in step: one in the acting user's own
 * series, season, episode and role entries, and one in the actor's evaluated items stored in the
 * series. Every public method first walks series, season, episode and actor from the given ids,
 * and throws when a level is missing. Services are resolved from the Unity container in the base
 * class. Edits are made in memory, then written back through IUserUpdater and ISeriesUpdater, and
 * most methods then add or drop an activity entry.
 */
namespace Common.Core._Series.Episodes.Notes
{
    using Exceptions;

    using Providers.Users;

    using Providers._Series;

    using Updaters.Activities;

    using SharedObject;
    using SharedObject.ESeries;

    using Common.Notes;
    using SharedObject.PersonBases;
    using SharedObject.Conversations;

    using System;
    using System.Linq;

    using Unity;

    using Updaters.Users;
    using Updaters.Notes;
    using Updaters._Series;

    using Users.Critics;

    using Factories;

    /// <summary>
    /// Declares no fields, so each call reloads the user and the series from their providers rather
    /// than reusing earlier state.
    /// </summary>
    public class EpisodeRoleHandler: Noter, IEpisodeRoleHandler
    {
        /// <summary>
        /// Sets the noter's degree on one actor's role and returns the user-side role entry. The
        /// user-side entry is reached level by level: series, season, episode, then role, each
        /// provider taking the previous level's result, so the four calls must stay in this order.
        /// The actor is matched by Link here and in AddDescription, while the like and comment
        /// methods match by Id.
        /// </summary>
        public ElementBaseLiked Note(string noter, string seriesId, string seasonId, string episodeId, string actorLink, Guid? noteElementId, double degree, string pattern)
        {
            // The noter string is both the user lookup key and the name passed on to the
            // evaluated-item builder and the activity.
            var user = this.Container
                .Resolve<IUserProvider>().GetUserByIdentifier(noter);

            if (user == null)
            {
                throw new UserNotExistException(noter);
            }

            var series = this.Container
                .Resolve<ISeriesProvider>()
                .GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            // If Seasons is null, the null-conditional gives a null season, which raises the same
            // exception as an unknown id.
            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw
                    new Exception(string.Format("season with {0} for {1} movie's does longer exist", seasonId, seasonId));
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw
                    new
                        Exception(string
                            .Format("episode {0} for season {1} for movie {2}  does longer exist", episodeId, seasonId,
                                seriesId));
            }

            var actor = episode.Actors
                ?.FirstOrDefault(a => a.Link ==actorLink);

            if (actor == null)
            {
                throw
                    new Exception(string.Format("actor {0} for  episode {1} for season {2} for movie {3}  does longer exist" , actorLink, episode, seasonId, seriesId));
            }

            // The user is passed as a constructor override named "user", so the resolved provider
            // works on this noter's liked series. The other methods use GetUserParameter(user) for
            // the same step.
            var seriesLiked = this.Container.Resolve<ISeriesLikedAdderProvider>(new ParameterOverride("user", user)).GetSeries(series);

            var seasonLikedElement = this.Container.Resolve<ISeasonAdderProvider>().GetSeason(seriesLiked, season);

            var episodeLikedElement = this.Container.Resolve<IEpisodeAdderProvider>().GetEpisode(seasonLikedElement, episode);

            var episodeRoleLiked = this.Container.Resolve<IEpisodeRoleNoteAdderProvider>().GetRoleLiked(episodeLikedElement, actor);

            // Degree is set before Build and UpdateUser so that the saved user data carries it.
            // The same degree is passed separately to the actor-side builder below.
            episodeRoleLiked.Degree = degree;

            this.Container.Resolve<IRoleLikedItemAdder>().Build(episodeLikedElement, episodeRoleLiked);

            // The user is saved before the actor-side item is built. Id.Value below needs the role
            // entry to have an Id by now, otherwise it throws InvalidOperationException.
            this.Container.Resolve<IUserUpdater>().UpdateUser(user);

            // Builds the series-side note on the actor from the user-side entry's Id, the actor,
            // the degree and the noter. The series that holds this actor is saved just below.
            this.Container.Resolve<IFilmActorEvaluatedItemAdder>().Build(episodeRoleLiked.Id.Value, actor, degree, noter);

            this.Container.Resolve<ISeriesUpdater>().Update(series);

            // The activity records the same Id, which the later methods receive back as
            // noteElementId.
            this.Container.Resolve<INoteOnEpisodeRoleActivityUpdater>(GetUserParameter(user)).Add(seriesId, seasonId, episodeId, episodeRoleLiked.Id.Value, noter);

            return episodeRoleLiked;
        }

        /// <summary>
        /// Adding a description for episode role
        /// </summary>
        /// <param name="noter">noter</param>
        /// <param name="seriesId">series Id</param>
        /// <param name="seasonId">season Id</param>
        /// <param name="episodeId">episode Id</param>
        /// <param name="actorLink">actor's link</param>
        /// <param name="noteElementId">note Element Id</param>
        /// <param name="commentDescription">description</param>
        public void AddDescription(string noter, string seriesId, string seasonId, string episodeId, string actorLink, Guid noteElementId, string commentDescription)
        {
            // The noter must exist even though the description only rewrites existing entries,
            // because the finder below searches within this user's data.
            var user = this.Container
                .Resolve<IUserProvider>().GetUserByIdentifier(noter);

            if (user == null)
            {
                throw new UserNotExistException(noter);
            }

            var series = this.Container.Resolve<ISeriesProvider>()
                .GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw
                    new Exception(string.Format("season with {0} for {1} movie's does longer exist", seasonId, seasonId));
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw
                    new Exception(string.Format("episode {0} for season {1} for movie {2}  does longer exist", episodeId, seasonId, seriesId));
            }

            
            // The actor is matched by Link, as in Note, so callers must pass the same link they
            // used when noting.
            var actor = episode.Actors
                ?.FirstOrDefault(a => a.Link == actorLink);

            if (actor == null)
            {
                throw
                    new Exception(string.Format("actor {0} for  episode {1} for season {2} for movie {3}  does longer exist", actorLink, episode, seasonId, seriesId));
            }

            // The role entry is only looked up by noteElementId. It does not go through the adder
            // chain that Note uses, so a null result raises here.
            var episodeRoleLiked = this.Container.Resolve<IEpisodeRoleItemFinder>()
                .Find(user, seriesId, seasonId, episodeId, noteElementId);

            if (episodeRoleLiked == null)
            {
                throw new Exception(string.Format("Impossible to find roleLiked for actor {0} for  episode {1} for season {2} for movie {3}  does longer exist", actor.Id, episode, seasonId, seriesId));
            }

            // The same text is written to the user-side entry and, below, to the actor's evaluated
            // item, so both copies show one description.
            episodeRoleLiked.Comment = commentDescription;

            // The user is saved before the series-side item is checked. If that item is missing,
            // the exception below is raised after this save.
            this.Container.Resolve<IUserUpdater>().UpdateUser(user);


             // The evaluated item is found by comparing its Id with noteElementId, the same Guid
             // the finder used above.
             var evaluatedItem = actor.EvaluateElement?.Items
                 ?.FirstOrDefault(a => a.Id == noteElementId);

            if (evaluatedItem == null)
            {
                throw
                    new Exception(string.Format("Impossible to find note for user {0} of episode {1} for season {2} for movie {3}  does longer exist", noter, episode, seasonId, seriesId));
            }

            evaluatedItem.Comment = commentDescription;


            this.Container.Resolve<ISeriesUpdater>().Update(series);

            // Adds an activity entry each time a description is set. It reuses the note activity
            // updater that Note calls.
            this.Container.Resolve<INoteOnEpisodeRoleActivityUpdater>(GetUserParameter(user)).Add(seriesId, seasonId, episodeId, episodeRoleLiked.Id.Value, noter);
           
        }

        /// <summary>
        /// Applies or withdraws a like from liker on one role note: toLike true adds, false
        /// removes. ownerNote is used only in messages and in the activity entry. The like goes
        /// both to the liker's own role entry and to the series-side item identified by
        /// noteElementId.
        /// </summary>
        public void Like(string ownerNote, string seriesId, string seasonId, string episodeId, string actorId, Guid noteElementId, string liker, bool toLike)
        {
           
            // The user resolved here is the liker, not the note's owner. Every user-side change
            // below therefore lands in the liker's data.
            var user = this.Container
                .Resolve<IUserProvider>().GetUserByIdentifier(liker);

            if (user == null)
            {
                throw new UserNotExistException(liker);
            }

            var series = this.Container
                .Resolve<ISeriesProvider>()
                .GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw
                    new Exception(string.Format("season with {0} for {1} movie's does longer exist", seasonId, seasonId));
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw
                    new Exception(string.Format("episode {0} for season {1} for movie {2}  does longer exist", episodeId, seasonId,
                                seriesId));
            }

            // Here the actor is matched by Id, not by Link as in Note.
            var actor = episode.Actors
                ?.FirstOrDefault(a => a.Id ==actorId);

            if (actor == null)
            {
                throw
                    new Exception(string.Format("actor {0} for  episode {1} for season {2} for movie {3}  does longer exist" , actorId, episode, seasonId, seriesId));
            }

            // The chain is built for the liker, so episodeRoleLiked is the liker's role entry for
            // this actor, not the owner's note.
            var seriesLiked = this.Container.Resolve<ISeriesLikedAdderProvider>(GetUserParameter(user)).GetSeries(series);

            var seasonLikedElement = this.Container.Resolve<ISeasonAdderProvider>().GetSeason(seriesLiked, season);

            var episodeLikedElement = this.Container.Resolve<IEpisodeAdderProvider>().GetEpisode(seasonLikedElement, episode);

            var episodeRoleLiked = this.Container.Resolve<IEpisodeRoleNoteAdderProvider>().GetRoleLiked(episodeLikedElement, actor);

            if (episodeRoleLiked == null)
            {
                throw new Exception(
                    $"roleLiked {noteElementId} for episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }

            // One builder instance is used for both copies, so both get the same like or unlike
            // for this liker.
            var elementLikeBuilder = this.Container.Resolve<IElementLikeBuilder>();

            elementLikeBuilder.BuildLike(episodeRoleLiked, liker, toLike);


            // Both BuildLike calls finish before anything is saved. A missing series-side item
            // therefore raises before any updater runs, though the liker's entry has already been
            // changed in memory.
            var evaluatedItem = actor.EvaluateElement
                ?.Items?.FirstOrDefault(a => a.Id == noteElementId);

            if (evaluatedItem == null)
            {
                throw new Exception($"film-element-item-note for {ownerNote}  note for episode {episodeId} for season {seasonId} for movie {seriesId}  not found");
            }

            elementLikeBuilder.BuildLike(evaluatedItem, liker, toLike);

            // The liker is saved first, then the series, because the two copies live in different
            // stores.
            this.Container.Resolve<IUserUpdater>().UpdateUser(user);

            this.Container.Resolve<ISeriesUpdater>().Update(series);

            // With toLike true, an activity naming both liker and owner is added and the method
            // returns. With false, the activity for this noteElementId and liker is removed,
            // tagged as an actor note.
            if (toLike)
            {
                this.Container.Resolve<ILikeOnEpisodeRoleNoteActivityUpdater>(GetUserParameter(user)).Add(seriesId, seasonId, episodeId, noteElementId, liker, ownerNote);

                return;
            }

            this.Container.Resolve<ILikeOnEpisodeRoleNoteActivityUpdater>(GetUserParameter(user)).Remove(noteElementId, liker, ElementNoterType.Actor);
        }


        /// <summary>
        /// Adding a comment for a role in a episode
        /// </summary>
        public LocalComment Comment(string ownerNote, string seriesId, string seasonId, string episodeId, string actorId, Guid noteElementId,
            string commentator, string comment)
        {
            // The commentator, not the note's owner, is resolved. The user-side copy of the
            // comment goes into the commentator's own role entry for this actor.
            var user = this.Container
                .Resolve<IUserProvider>().GetUserByIdentifier(commentator);

            if (user == null)
            {
                throw new UserNotExistException(commentator);
            }

            var series = this.Container
                .Resolve<ISeriesProvider>()
                .GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw
                    new Exception(string.Format("season with {0} for {1} movie's does longer exist", seasonId, seasonId));
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw
                    new Exception(string.Format("episode {0} for season {1} for movie {2}  does longer exist", episodeId, seasonId,
                        seriesId));
            }

            var actor = episode.Actors
                ?.FirstOrDefault(a => a.Id == actorId);

            if (actor == null)
            {
                throw
                    new Exception(string.Format("actor {0} for  episode {1} for season {2} for movie {3}  does longer exist" , actorId, episode, seasonId, seriesId));
            }

            var seriesLiked = this.Container.Resolve<ISeriesLikedAdderProvider>(GetUserParameter(user)).GetSeries(series);

            var seasonLikedElement = this.Container.Resolve<ISeasonAdderProvider>().GetSeason(seriesLiked, season);

            var episodeLikedElement = this.Container.Resolve<IEpisodeAdderProvider>().GetEpisode(seasonLikedElement, episode);

            // The returned role entry is not null-checked here, unlike in Like, and is passed
            // straight to AddComment.
            var episodeRoleLiked = this.Container.Resolve<IEpisodeRoleNoteAdderProvider>().GetRoleLiked(episodeLikedElement, actor);

            var elementCommentBuilder = this.Container.Resolve<IElementCommentBuilder>();
            // One comment object is created and added to both the user-side role entry and the
            // series-side item. Both copies share its Id, which RemoveComment relies on.
            var commentObject = this.Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);


            //Episode Role film-element-comment
            elementCommentBuilder.AddComment(episodeRoleLiked, commentObject);
           

            
            // The series-side item is looked up only after the user-side add. If it is missing,
            // the exception is raised before either updater has been called.
            var evaluatedItem = actor.EvaluateElement
                ?.Items?.FirstOrDefault(a => a.Id == noteElementId);

            if (evaluatedItem == null)
            {
                throw new Exception($"film-element-item-note for {ownerNote}  note for episode {episodeId} for season {seasonId} for movie {seriesId}  not found");
            }


            //Episode Film film-element-item-comment
            elementCommentBuilder.AddComment(evaluatedItem, commentObject);


            this.Container.Resolve<IUserUpdater>().UpdateUser(user);

            this.Container.Resolve<ISeriesUpdater>().Update(series);

            // The activity is keyed by the new comment's Id, which RemoveComment later passes to
            // Remove.
            this.Container.Resolve<ICommentOnEpisodeRoleNoteUpdater>(GetUserParameter(user)).Add(commentObject.Id, seriesId, seasonId, episodeId, noteElementId, commentator, ownerNote);


            // Returns the shared comment object, whose Id callers need to remove or reply to it.
            return commentObject;
        }


        /// <summary>
        /// Removes a top-level comment from a role note. Only the series-side comment is needed to
        /// start: its Commentator field identifies whose user-side copy to remove, matching
        /// Comment, which stored that copy under the commentator.
        /// </summary>
        public void RemoveComment(string seriesId, string seasonId, string episodeId, string actorId, Guid noteElementId,
            Guid commentId)
        {

            var series = this.Container.Resolve<ISeriesProvider>()
                .GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw
                    new Exception(string.Format("season with {0} for {1} movie's does longer exist", seasonId, seasonId));
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw
                    new Exception(string.Format("episode {0} for season {1} for movie {2}  does longer exist", episodeId, seasonId,
                        seriesId));
            }

            var actor = episode.Actors
                ?.FirstOrDefault(a => a.Id == actorId);

            if (actor == null)
            {
                throw
                    new Exception(string.Format("actor {0} for  episode {1} for season {2} for movie {3}  does longer exist" , actorId, episode, seasonId, seriesId));
            }

            // Here the item is matched by noteElementId. RemoveCommentFromComment matches by the
            // owner's name instead.
            var elementItem = actor.EvaluateElement?.Items?.FirstOrDefault(a => a.Id == noteElementId);

            // A missing item, a missing Comments list or an unknown commentId all give null here.
            var comment = elementItem?.Comments?.FirstOrDefault(a => a.Id == commentId);

            // Nothing to remove, so the method returns without saving anything. Repeating a
            // removal is therefore harmless.
            if (comment == null)
            {
                return;
            }

            var elementCommentBuilder = this.Container.Resolve<IElementCommentBuilder>();

            // If the commentator no longer exists, user is null, seriesLiked is null, and only the
            // series-side copy and the series save below happen. The activity is then left in
            // place.
            var user = this.Container.Resolve<IUserProvider>().GetUserByIdentifier(comment.Commentator);

            // Each later level uses null-conditionals, so a user who never reached this series,
            // season, episode or role just skips the user-side removal.
            var seriesLiked = user?.Series.Elements.FirstOrDefault(a => a.Series?.Id == seriesId);

            if (seriesLiked != null)
            {
                var seasonLiked = seriesLiked.SeasonLikeds?.FirstOrDefault(a => a.Season?.Id == seasonId);

                var episodeLiked = seasonLiked?.EpisodeLikeds?.FirstOrDefault(a => a.Episode?.Id == episodeId);

                var roleLiked = episodeLiked?.Roles?.FirstOrDefault(a => a.Actor?.Id == actorId);

                if (roleLiked != null)
                {
                    elementCommentBuilder.RemoveComment(roleLiked, comment.Id);
                }

                // The user is saved whenever the series entry exists, even if no role entry was
                // found and nothing changed.
                this.Container.Resolve<IUserUpdater>().UpdateUser(user);
            }

            // elementItem cannot be null here, because the comment was found inside it above.
            elementCommentBuilder.RemoveComment(elementItem, comment.Id);

            this.Container.Resolve<ISeriesUpdater>().Update(series);

            // The activity removal needs a user to resolve the updater, so it runs only when the
            // commentator still exists.
            if (user != null)
            {
                this.Container.Resolve<ICommentOnEpisodeRoleNoteUpdater>(GetUserParameter(user)).Remove(comment.Id);
            }
        }

        /// <summary>
        /// Adds a reply under an existing top-level comment on a role note and returns the reply.
        /// The same reply object goes into the series-side parent comment and into a counterpart of
        /// that parent inside the commentator's own role entry. No activity entry is recorded for
        /// replies.
        /// </summary>
        public LocalComment CommentToComment(string ownerNote, string seriesId, string seasonId, string episodeId, string actorId, Guid noteElementId,
            Guid parentCommentId, string commentator, string comment)
        {
            var commentatorUser = this.Container
                .Resolve<IUserProvider>().GetUserByIdentifier(commentator);

            if (commentatorUser == null)
            {
                throw new UserNotExistException(commentator);
            }


            var series = this.Container
                .Resolve<ISeriesProvider>()
                .GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw
                    new Exception(string.Format("season with {0} for {1} movie's does longer exist", seasonId, seasonId));
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw
                    new Exception(string.Format("episode {0} for season {1} for movie {2}  does longer exist", episodeId, seasonId,
                        seriesId));
            }

            var actor = episode.Actors
                ?.FirstOrDefault(a => a.Id == actorId);

            if (actor == null)
            {
                throw
                    new Exception(string.Format("actor {0} for  episode {1} for season {2} for movie {3}  does longer exist" , actorId, episode, seasonId, seriesId));
            }


            // The note is matched by noteElementId, and the parent must be a direct comment of
            // that item. Deeper replies are not searched.
            var evaluatedItem = actor.EvaluateElement
                ?.Items?.FirstOrDefault(a => a.Id == noteElementId);

            if (evaluatedItem == null)
            {
                throw new Exception($"film-element-item-note for {ownerNote}  note for episode {episodeId} for season {seasonId} for movie {seriesId}  not found");
            }

            var parentComment = evaluatedItem.Comments
                ?.FirstOrDefault(a => a.Id == parentCommentId);

            if (parentComment == null)
            {
                throw new Exception($"comment {parentCommentId} for episode {episodeId} for season {seasonId} for movie {seriesId}  not found");
            }


            var elementCommentBuilder = this.Container.Resolve<IElementCommentBuilder>();
            // The reply is created once and shared by both sides, so both copies carry the same Id
            // for RemoveCommentFromComment.
            var commentObject = this.Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);

            //Role film-element-item-comment
            elementCommentBuilder.AddComment(parentComment, commentObject);

            // The user-side chain is built for the replying user, not for the note's owner or the
            // parent comment's author.
            var seriesLiked = this.Container.Resolve<ISeriesLikedAdderProvider>(GetUserParameter(commentatorUser)).GetSeries(series);

            var seasonLikedElement = this.Container.Resolve<ISeasonAdderProvider>().GetSeason(seriesLiked, season);

            var episodeLikedElement = this.Container.Resolve<IEpisodeAdderProvider>().GetEpisode(seasonLikedElement, episode);

            var episodeRoleLiked = this.Container.Resolve<IEpisodeRoleNoteAdderProvider>().GetRoleLiked(episodeLikedElement, actor);

            // Gets the commentator's user-side counterpart of the parent comment.
            // RemoveCommentFromComment later finds that counterpart in roleLiked.Comments by
            // parentCommentId.
            var commentToComment = this.Container.Resolve<ICommentAdderProvider>()
                .GetComment(episodeRoleLiked, parentComment);

            elementCommentBuilder.AddComment(commentToComment, commentObject);

            // Both stores are saved only after both adds. An exception from an earlier step leaves
            // neither updater called.
            this.Container.Resolve<IUserUpdater>().UpdateUser(commentatorUser);

            this.Container.Resolve<ISeriesUpdater>().Update(series);

            return commentObject;
        }

        /// <summary>
        /// Removing a comment in a comment for a actor in episode
        /// </summary>
        public void RemoveCommentFromComment(string ownerNote, string seriesId, string seasonId, string episodeId, string actorId,
            Guid noteElementId, Guid parentCommentId, Guid commentId)
        {
            // Removes one reply from a top-level comment on a role note. It returns quietly when
            // the parent or the reply is already gone, and throws when the series path or the note
            // itself cannot be found.
            var series = this.Container.Resolve<ISeriesProvider>()
                .GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw
                    new Exception(string.Format("season with {0} for {1} movie's does longer exist", seasonId, seasonId));
            }

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw
                    new Exception(string.Format("episode {0} for season {1} for movie {2}  does longer exist", episodeId, seasonId,
                        seriesId));
            }

            var actor = episode.Actors
                ?.FirstOrDefault(a => a.Id == actorId);


            if (actor == null)
            {
                throw
                    new Exception(string.Format("actor {0} for  episode {1} for season {2} for movie {3}  does longer exist" , actorId, episode, seasonId, seriesId));
            }

            // An actor with no evaluated element raises an exception naming the ActorGames element
            // type.
            var evaluatedElement = actor.EvaluateElement;

            if (evaluatedElement == null)
            {
                throw new Exception(string.Format("film-element-note {0} note for episode {1} for season {2} for movie {3}  does longer exist", EvaluateElementType.ActorGames.ToString(), episodeId, seasonId, seriesId));
            }

            // The note is chosen by its owner's name, not by noteElementId. If several items share
            // that name, the first one is used.
            var elementItem = evaluatedElement
                .Items?.FirstOrDefault(a => a.Noter == ownerNote);

            if (elementItem == null)
            {
                throw new Exception($"film-element-item-note for {ownerNote}  note for episode {episodeId} for season {seasonId} for movie {seriesId}  not found");
            }

            var parentComment = elementItem.Comments?.FirstOrDefault(a => a.Id == parentCommentId);

            // A missing parent or reply ends the method before any save, so a repeated removal
            // changes nothing.
            if (parentComment == null)
            {
                return;
            }

            var comment = parentComment.Comments?.FirstOrDefault(a => a.Id == commentId);

            if (comment == null)
            {
                return;
            }

            var elementCommentBuilder = this.Container.Resolve<IElementCommentBuilder>();

            // The reply is removed from the series-side parent first. The series is saved at the
            // end, together with the user.
            elementCommentBuilder.RemoveComment(parentComment, commentId);

            // The reply's own author is looked up, because CommentToComment stored the user-side
            // copy under the replying user.
            var user = this.Container.Resolve<IUserProvider>().GetUserByIdentifier(comment.Commentator);

            var seriesLiked = user?.Series.Elements.FirstOrDefault(a => a.Series?.Id == seriesId);

            if (seriesLiked != null)
            {
                var seasonLiked = seriesLiked.SeasonLikeds?.FirstOrDefault(a => a.Season?.Id == seasonId);

                var episodeLiked = seasonLiked?.EpisodeLikeds?.FirstOrDefault(a => a.Episode?.Id == episodeId);

                var roleLiked = episodeLiked?.Roles?.FirstOrDefault(a => a.Actor?.Id == actorId);
                // Walks the author's series, season, episode and role entries down to the
                // counterpart parent comment. A null at any level leaves the user side untouched.
                var likedParentComment = roleLiked?.Comments?.FirstOrDefault(a => a.Id == parentCommentId);

                if (likedParentComment !=null)
                {
                    elementCommentBuilder.RemoveComment(likedParentComment, comment.Id);
                }
                
            }

            // The user and the series are saved whether or not a user-side copy was found. No
            // activity entry is removed for replies.
            this.Container.Resolve<IUserUpdater>().UpdateUser(user);
            this.Container.Resolve<ISeriesUpdater>().Update(series);
        }
    }
}
