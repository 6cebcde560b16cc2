/*
 * Handles one user's category note on a series episode, and the likes, comments and replies on
 * that note. Each change is kept in two places: the user's own record, reached through the user's
 * series, season and episode liked entries, and the episode's shared evaluated elements and items
 * under LocalCritics. Each public method first looks up its users by identifier and then the
 * series, season and episode by id. It applies the change to the user-side item and to the
 * evaluated item that carries the same Guid as the note. It then saves through IUserUpdater and
 * ISeriesUpdater, and most methods also record an activity entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Exceptions;
using Common.Factories;
using Common.Updaters.Activities;
using Common.Core.Users.Critics;
using Common.Notes;
using Common.Providers;
using Common.Providers._Series;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.ESeries;
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;
using Common.Updaters._Series;
using Common.Updaters.Users;
using Unity;

namespace Common.Core._Series.Episodes.Notes
{
    /// <summary>
    /// Declares no fields of its own. Every service is resolved from the Container inherited from
    /// Noter on each call.
    /// </summary>
    public class EpisodeCategoryHandler :Noter,IEpisodeCategoryHandler
    {
        /// <summary>
        /// Creates or updates the noter's degree for one category of an episode and returns the
        /// user-side note. If noteElementId is given, that note must already exist. If it is not
        /// given, the noter's existing element of this type is reused, or a new one is built from
        /// degree, pattern and type.
        /// </summary>
        public ElementBaseLiked Note(string noter, string seriesId,string seasonId, string episodeId, Guid? noteElementId, double degree, string pattern,
          EvaluateElementType type)
        {
           
            
            
            // The noter must exist before anything is read or written. An unknown identifier
            // throws UserNotExistException.
            UserConversations user = Container.Resolve<IUserProvider>().GetUserByIdentifier(noter);

           
            
            if (user == null)
            {
                throw new UserNotExistException(noter);
            }

            
           
            
            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);
            
            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

           
            
            
            // Seasons or Episodes may be null. The ?. makes a null list act like a missing id, so
            // both cases reach the exception below.
            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {seasonId} movie's does longer exist");
            }

            
            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);


            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }
            
            
            // Walks down the noter's own liked tree: the series entry, then the season entry built
            // from it, then the episode entry built from that. The user-side note is attached to
            // the returned EpisodeLiked.
            SeriesLiked seriesLiked = Container.Resolve<ISeriesLikedAdderProvider>(new ParameterOverride("user", user))
                .GetSeries(series);

            SeasonLiked seasonLiked = Container.Resolve<ISeasonAdderProvider>()
                .GetSeason(seriesLiked , season);

         
            
            EpisodeLiked episodeLiked = Container.Resolve<IEpisodeAdderProvider>()
                .GetEpisode(seasonLiked , episode);
            
            
            

               

                // The ?? binds tighter than ?:, so it applies only to the branch without an id.
                // With an id, the finder's result is used as is, and a null result throws below.
                // Without an id, the first element in episodeLiked.LocalCritics.Elements whose
                // Type matches is used. If LocalCritics or Elements is null, or no element
                // matches, the factory makes a new note. So a second note of the same type with no
                // id updates the first one instead of adding another.
                var userElementNote = noteElementId.HasValue
                    ? Container.Resolve<IEpisodeItemFinder>().Find(user,seriesId,seasonId,episodeId,noteElementId.Value)
                    : episodeLiked.LocalCritics?.Elements?.FirstOrDefault(a => a.Type == type) ?? Container.Resolve<IFilmItemLikedFactory>().Create(degree, pattern,type);

                if (userElementNote == null)
                {
                    throw new Exception($"note {noteElementId} for episode {episodeId} for season {seasonId} for movie {seriesId} not found");
                }
               
            
                // Set after the note is chosen, so a reused note also takes the new degree.
                userElementNote.Degree = degree;
                
                // The note is attached to the noter's episode entry, and the user is saved before
                // the series side is touched.
                Container.Resolve<IFilmLikedItemAdder>().Build(episodeLiked, userElementNote);

               
                

                
                
                Container.Resolve<IUserUpdater>().UpdateUser(user);
                

                // Gives the episode's evaluated element for this category. The shared entries for
                // this type sit under it.
                EvaluatedElement evaluatedElement = Container.Resolve<IFilmCategoryEvaluatedAddProvider>().Build(episode ,type);
                
                
                
                
                // The evaluated item is matched by the user note's Id. Later methods rely on this
                // to find both copies from one noteElementId. Id.Value throws if the note has no
                // Id.
                EvaluatedItem evaluatedItemComment = evaluatedElement.Items?.FirstOrDefault(a => a.Id == userElementNote.Id.Value);

                if (evaluatedItemComment == null)
                {
                    // This is the noter's first note on this category, so a new item is made with
                    // the same Id, the degree and the noter's identifier.
                    evaluatedItemComment = Container.Resolve<IEvaluateItemFactory>().Create(userElementNote.Id.Value ,degree, noter);
                }

                // Set for both a new and an existing item, so an old value is overwritten.
                evaluatedItemComment.Note = degree;

               Container.Resolve<IFilmEvaluatedItemAdder>().Build(evaluatedElement, evaluatedItemComment);

            



            
            // The series is saved only after both the evaluated element and the evaluated item
            // have been built.
            Container.Resolve<ISeriesUpdater>().Update(series);


            // Records the note as an activity of the noter, keyed by the note's Id.
            Container.Resolve<INoteOnEpisodeCategoryActivityUpdater>(GetUserParameter(user))
                .Add(seriesId, seasonId, episodeId, userElementNote.Id.Value, noter);


               

            return userElementNote;
        }

        /// <summary>
        /// Sets the written comment on both copies of an existing note: the noter's note found by
        /// id, and the evaluated item with the same id. Nothing is created here, so any failed
        /// lookup throws.
        /// </summary>
        public void AddDescription(string noter, string seriesId, string seasonId, string episodeId, Guid noteElementId,
            string commentCritic)
        {
            
            

            UserConversations user = Container.Resolve<IUserProvider>().GetUserByIdentifier(noter);



            if (user == null)
            {
                throw new UserNotExistException(noter);
            }



            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            
            
            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {seasonId} movie's does longer exist");
            }

            
            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);


            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for series {seriesId}  does longer exist");
            }




            var userElementNote = Container.Resolve<IEpisodeItemFinder>().Find(user, seriesId, seasonId, episodeId, noteElementId);

            if (userElementNote == null)
            {
                throw new Exception($"impossible to find note {noteElementId} for episode {episodeId} for season {seasonId} for series {seriesId}");
            }

            // The user copy is changed and saved first. If a series-side lookup below throws, the
            // user's change has already been written.
            userElementNote.Comment = commentCritic;

           
                

            
            

            Container.Resolve<IUserUpdater>().UpdateUser(user);



            // The evaluated element is chosen by the note's Type, and the item within it by
            // noteElementId, matching how Note stored them.
            var localCritics = episode.LocalCritics;
            var evaluatedElements = localCritics.EvaluateElements;
            var evaluatedElement =
                evaluatedElements.FirstOrDefault(
                    a => a.Type == userElementNote.Type);


            if (evaluatedElement == null)
            {
                throw new Exception($"impossible to find {typeof(EvaluatedElement)} of type  {userElementNote.Type} for episode {episodeId} for season {seasonId} for series {seriesId}");
            }

            var evaluatedItem =
                       evaluatedElement.Items?.FirstOrDefault(
                           a => a.Id == noteElementId);
           
            if (evaluatedItem == null)
            {
                throw new Exception($"impossible to find note for {noter} in  episode {episodeId} for season {seasonId} for series {seriesId}");
            }




            
            
            // The comment is set on the evaluated item here, and the series is saved just below.
            evaluatedItem.Comment = commentCritic;






            Container.Resolve<ISeriesUpdater>().Update(series);




            // Same activity updater and arguments as Note, so adding a description is recorded
            // like a note.
            Container.Resolve<INoteOnEpisodeCategoryActivityUpdater>(GetUserParameter(user))
                .Add(seriesId, seasonId, episodeId, userElementNote.Id.Value, noter);

        }

        /// <summary>
        /// Adds or removes the liker's like on another user's note. The note is found in the
        /// owner's records. The user-side like goes on the liker's own item of the same category,
        /// and the shared side goes on the evaluated item with the note's id.
        /// </summary>
        public void Like(string ownerNote, string seriesId, string seasonId, string episodeId, Guid noteElementId, string liker,
            bool toLike)
        {
            UserConversations ownerUser = Container.Resolve<IUserProvider>().GetUserByIdentifier(ownerNote);

            

            if (ownerUser == null)
            {
                throw new UserNotExistException(ownerNote);
            }




            UserConversations likerUser = Container.Resolve<IUserProvider>().GetUserByIdentifier(liker);



            if (likerUser == null)
            {
                throw new UserNotExistException(liker);
            }




            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {seasonId} movie's does longer exist");
            }

            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);


            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }


           

            // The owner's note gives the category Type used by both lookups below.
            FilmItemLiked filmElementUserNote =
                Container.Resolve<IEpisodeItemFinder>()
                    .Find(ownerUser, seriesId, seasonId, episodeId, noteElementId);

            if (filmElementUserNote == null)

            {
                throw new Exception($"element category note {noteElementId} for episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }

         

            // The tree walked here belongs to the liker, because likerUser is passed through
            // GetUserParameter.
            SeriesLiked seriesLiked = Container.Resolve<ISeriesLikedAdderProvider>(GetUserParameter(likerUser))
                .GetSeries(series);

            SeasonLiked seasonLiked = Container.Resolve<ISeasonAdderProvider>()
                .GetSeason(seriesLiked , season);



            EpisodeLiked episodeLiked = Container.Resolve<IEpisodeAdderProvider>()
                .GetEpisode(seasonLiked, episode);




            // Gets the liker's item for the owner's note category inside the liker's episode
            // entry.
            FilmItemLiked roleLiked = Container.Resolve<IEpisodeCategoryNoteAdderProvider>()
                    .GetItem(episodeLiked, filmElementUserNote.Type);


            if (roleLiked == null)
            {
                throw new Exception($"roleLiked {noteElementId} for episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }




            var builder = Container.Resolve<IElementLikeBuilder>();
            // toLike true adds the like and false removes it. The same builder and flag are then
            // applied to the evaluated item, so both sides get the same change.
            builder.BuildLike(roleLiked , liker , toLike);

            var localCritics = episode.LocalCritics;

            var evaluatedElement =
                       localCritics.EvaluateElements.FirstOrDefault(
                           a => a.Type == filmElementUserNote.Type);



            if (evaluatedElement == null)
            {
                throw new Exception($"film-element-note {filmElementUserNote.Type} note for episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }



            var evaluatedItem = evaluatedElement.Items?.FirstOrDefault(a=>a.Id == noteElementId);

            if (evaluatedItem == null)
            {
                throw new Exception($"film-element-item-note for {ownerNote}  note for episode {episodeId} for season {seasonId} for movie {seriesId}  not found");
            }

            builder.BuildLike(evaluatedItem, liker  ,toLike);






            

          

            // Only the liker is saved. The owner's record is read in this method but not changed.
            Container.Resolve<IUserUpdater>().UpdateUser(likerUser);


            




            Container.Resolve<ISeriesUpdater>().Update(series);

            // A like adds an activity naming both the liker and the owner. An unlike removes the
            // liker's activity for this note, marked as a category note.
            if (toLike)
            {
                Container.Resolve<ILikeOnEpisodeCategoryNoteActivityUpdater>(GetUserParameter(likerUser))
                    .Add(seriesId, seasonId, episodeId, noteElementId, liker, ownerNote);
            }
            else
            {
                Container.Resolve<ILikeOnEpisodeCategoryNoteActivityUpdater>(GetUserParameter(likerUser))
                    .Remove(noteElementId, liker, ElementNoterType.Category);
            }

        }

        /// <summary>
        /// Adds a new comment by the commentator to the owner's note and returns it. The comment is
        /// attached to the commentator's item of the same category and to the evaluated item with
        /// the note's id. Then the commentator, the series and a comment activity are saved in that
        /// order.
        /// </summary>
        public LocalComment Comment(string ownerNote, string seriesId, string seasonId, string episodeId, Guid noteElementId,
            string commentator, string comment)
        {
            

            UserConversations commentatorUser =
                Container.Resolve<IUserProvider>().GetUserByIdentifier(commentator);



            if (commentatorUser == null)
            {
                throw new UserNotExistException(commentator);
            }

            UserConversations ownerUser = Container.Resolve<IUserProvider>().GetUserByIdentifier(ownerNote);



            if (ownerUser == null)
            {
                throw new UserNotExistException(ownerNote);
            }


            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {seasonId} movie's does longer exist");
            }

            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);


            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }




            FilmItemLiked filmElementUserNote =
                Container.Resolve<IEpisodeItemFinder>().Find(ownerUser, seriesId, seasonId, episodeId, noteElementId);

            if (filmElementUserNote == null)

            {
                throw new Exception($"element category note {noteElementId} for episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }



            // The liked tree is built for the commentator, not the owner, so the user-side copy
            // belongs to whoever wrote the comment.
            SeriesLiked seriesLiked = Container.Resolve<ISeriesLikedAdderProvider>(GetUserParameter(commentatorUser))
                 .GetSeries(series);

            SeasonLiked seasonLiked = Container.Resolve<ISeasonAdderProvider>()
                .GetSeason(seriesLiked, season);



            EpisodeLiked episodeLiked = Container.Resolve<IEpisodeAdderProvider>()
                .GetEpisode(seasonLiked, episode);




            FilmItemLiked roleLiked = Container.Resolve<IEpisodeCategoryNoteAdderProvider>()
                    .GetItem(episodeLiked, filmElementUserNote.Type);

            
            var builder = Container.Resolve<IElementCommentBuilder>();
            
            
            // Created once, and this single LocalComment is passed to both AddComment calls.
            LocalComment localComment =
                Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);
            
            
            builder.AddComment(roleLiked , localComment);


            
            var localCritics = episode.LocalCritics;

            var evaluatedElement =
                       localCritics.EvaluateElements.FirstOrDefault(
                           a => a.Type == filmElementUserNote.Type);



            if (evaluatedElement == null)
            {
                throw new Exception($"film-element-note {filmElementUserNote.Type.ToString()} note for episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }



            var evaluatedItem = evaluatedElement.Items?.FirstOrDefault(a => a.Id == noteElementId);



            if (evaluatedItem == null)
            {
                throw new Exception($"film-element-item-note for {ownerNote}  note for episode {episodeId} for season {seasonId} for movie {seriesId}  not found");
            }

         
            

            // The series-side copy is added to the evaluated item found by noteElementId.
            builder.AddComment(evaluatedItem , localComment);

            

            Container.Resolve<IUserUpdater>().UpdateUser(commentatorUser);







            Container.Resolve<ISeriesUpdater>().Update(series);

            // The activity is keyed by the new comment's Id, and RemoveComment later removes it by
            // that Id.
            Container.Resolve<ICommentOnEpisodeCategoryNoteUpdater>(GetUserParameter(commentatorUser))
                .Add(localComment.Id, seriesId, seasonId, episodeId, noteElementId, commentator, ownerNote);

            return localComment;
        }



        /// <summary>
        /// Deletes a top-level comment from a note without needing the owner, because the author is
        /// read from the comment itself. If there are no evaluated elements, or the comment is not
        /// found, the method returns without error.
        /// </summary>
        public void RemoveComment(string seriesId, string seasonId, string episodeId, Guid noteElementId,
            Guid commentId)
        {

          
            
            
            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {seasonId} movie's does longer exist");
            }

            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);


            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }





            if (episode.LocalCritics?.EvaluateElements == null)
            {
                return;
            }


            // Scans each evaluated element's items for noteElementId. The break leaves only the
            // inner loop, and the outer loop goes on through the remaining elements.
            EvaluatedItem evaluatedItem = null;

            foreach (EvaluatedElement evaluatedElement in episode.LocalCritics?.EvaluateElements)
            {
                foreach (EvaluatedItem item in evaluatedElement.Items)
                {
                    if (item.Id == noteElementId)
                    {
                        evaluatedItem = item;
                        break;
                    }
                }
            }


            // If no item matched, evaluatedItem is null, the ?. makes comment null too, and the
            // method returns below.
            var comment = evaluatedItem?.Comments?.FirstOrDefault(a => a.Id == commentId);

            if (comment == null)
            {
                return;
            }

            var builder = Container.Resolve<IElementCommentBuilder>();

            // The author is taken from the comment, so the user-side copy is removed from the tree
            // of whoever added it.
            var commentatorUser = Container.Resolve<IUserProvider>().GetUserByIdentifier(comment.Commentator);

            // Walks the author's series, season and episode entries. If any level is missing, the
            // chain becomes null and the user side is skipped, but the series side is still
            // cleaned below.
            var commentatorUserSeriesComments =  commentatorUser?.Series.Elements.FirstOrDefault(a => a.Series?.Id == seriesId);

            
            
                if (commentatorUserSeriesComments != null)
                {
                    var commentatorUserSeasonComment = commentatorUserSeriesComments?.SeasonLikeds?.FirstOrDefault(a => a.Season?.Id == seasonId);
                    var commentatorUserEpisodeComment = commentatorUserSeasonComment?.EpisodeLikeds?.FirstOrDefault(a => a.Episode?.Id == episodeId);

                    // This method gets no owner note to read the category from, so the type comes
                    // from the evaluated element whose Items contains the matched item. The scan
                    // above took the item from one of those elements.
                    var commentatorUserFilmElementNote = commentatorUserEpisodeComment?.LocalCritics?.Elements?.FirstOrDefault(a => a.Type == episode.LocalCritics.EvaluateElements.First(b => b.Items.Contains(evaluatedItem)).Type);


                    if (commentatorUserFilmElementNote != null)
                    {
                        builder.RemoveComment(commentatorUserFilmElementNote, comment.Id);
                    }
                }


            


            // The comment is removed from the series side whether or not the author's copy was
            // found.
            builder.RemoveComment(evaluatedItem , comment.Id);
            
            

            Container.Resolve<ISeriesUpdater>().Update(series);

            Container.Resolve<IUserUpdater>().UpdateUser(commentatorUser);

            // With no author record the series side is still cleaned, but there is no user to pass
            // to the activity updater.
            if (commentatorUser == null)
            {
                return;
            }


            // Removes the activity that Comment added, matched by the comment's Id.
            Container.Resolve<ICommentOnEpisodeCategoryNoteUpdater>(GetUserParameter(commentatorUser)).Remove(comment.Id);






        }




        /// <summary>
        /// Adds a reply under an existing top-level comment on a note and returns the reply. On the
        /// series side it goes under the parent comment. On the user side it goes under the
        /// commentator's copy of that parent, which ICommentAdderProvider gets from the
        /// commentator's item of the note's category.
        /// </summary>
        public LocalComment CommentToComment(string ownerNote, string seriesId, string seasonId, string episodeId, Guid noteElementId,
            Guid parentCommentId, string commentator, string comment)
        {




            UserConversations ownerUser = Container.Resolve<IUserProvider>().GetUserByIdentifier(ownerNote);



            if (ownerUser == null)
            {
                throw new UserNotExistException(ownerNote);
            }

            UserConversations commentatorUser = Container.Resolve<IUserProvider>().GetUserByIdentifier(commentator);



            if (commentatorUser == null)
            {
                throw new UserNotExistException(commentator);
            }


            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {seasonId} movie's does longer exist");
            }

            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);


            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }

            FilmItemLiked filmElementUserNote =
                Container.Resolve<IEpisodeItemFinder>().Find(ownerUser, seriesId, seasonId, episodeId, noteElementId);

            if (filmElementUserNote == null)

            {
                throw new Exception($"element category note {noteElementId} for episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }






            var localCritics = episode.LocalCritics;

            var evaluatedElement =
                       localCritics.EvaluateElements.FirstOrDefault(
                           a => a.Type == filmElementUserNote.Type);


            if (evaluatedElement == null)
            {
                throw new Exception($"film-element-note {filmElementUserNote.Type.ToString()} note for episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }
            
            var evaluatedItem =
                       evaluatedElement.Items?.FirstOrDefault(
                           a => a.Id == noteElementId);

            
            if (evaluatedItem == null)
            {
                throw new Exception($"film-element-item-note for {ownerNote}  note for episode {episodeId} for season {seasonId} for movie {seriesId}  not found");
            }
            
            
            

            // Only the evaluated item's top-level comments are searched, so a reply can only be
            // added to a comment directly on the note.
            var parentComment = evaluatedItem.Comments?.FirstOrDefault(a => a.Id == parentCommentId);
            
            if (parentComment == null)
            {
                throw new Exception($"comment {parentCommentId} for episode {episodeId} for season {seasonId} for movie {seriesId}  not found");
            }

            var builder = Container.Resolve<IElementCommentBuilder>();


            LocalComment localComment =
                Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);

            // The series-side reply is attached before the commentator's liked tree is built.
            builder.AddComment(parentComment, localComment);



            SeriesLiked seriesLiked = Container.Resolve<ISeriesLikedAdderProvider>(GetUserParameter(commentatorUser))
                .GetSeries(series);

            SeasonLiked seasonLiked = Container.Resolve<ISeasonAdderProvider>()
                .GetSeason(seriesLiked, season);



            EpisodeLiked episodeLiked = Container.Resolve<IEpisodeAdderProvider>()
                .GetEpisode(seasonLiked, episode);




            FilmItemLiked roleLiked = Container.Resolve<IEpisodeCategoryNoteAdderProvider>()
                    .GetItem(episodeLiked, filmElementUserNote.Type);




            // Gives the commentator-side comment that matches parentComment under the
            // commentator's item. The same reply is added to it.
            LocalComment userComment = Container.Resolve<ICommentAdderProvider>()
                .GetComment(roleLiked, parentComment);


            builder.AddComment(userComment, localComment);

            

            // Both the commentator and the series are saved. No activity entry is written in this
            // method.
            Container.Resolve<IUserUpdater>().UpdateUser(commentatorUser);







            Container.Resolve<ISeriesUpdater>().Update(series);

            return localComment;
        }


        /// <summary>
        /// Deletes one reply from a parent comment on a note. The owner and the owner's note must
        /// exist, and the note's Type chooses the evaluated element. If the parent or the reply is
        /// missing, the method returns without error.
        /// </summary>
        public void RemoveCommentFromComment(string ownerNote, string seriesId, string seasonId, string episodeId, Guid noteElementId,
            Guid parentCommentId, Guid commentId)
        {

            UserConversations ownerUser = Container.Resolve<IUserProvider>().GetUserByIdentifier(ownerNote);



            if (ownerUser == null)
            {
                throw new UserNotExistException(ownerNote);
            }

            




            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(seriesId);

            if (series == null)
            {
                throw new SeriesNotExistExeption(seriesId);
            }

            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {seasonId} movie's does longer exist");
            }

            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);


            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }

            FilmItemLiked filmElementUserNote =
                Container.Resolve<IEpisodeItemFinder>().Find(ownerUser, seriesId, seasonId, episodeId, noteElementId);

            if (filmElementUserNote == null)

            {
                throw new Exception($"element category note {noteElementId} for episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }






          

            var localCritics = episode.LocalCritics;

            var evaluatedElement =
                       localCritics.EvaluateElements.FirstOrDefault(
                           a => a.Type == filmElementUserNote.Type);


            if (evaluatedElement == null)
            {
                throw new Exception($"film-element-note {filmElementUserNote.Type} note for episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }

            var evaluatedItem =
                    evaluatedElement.Items?.FirstOrDefault(
                        a => a.Id == noteElementId);


            if (evaluatedItem == null)
            {
                throw new Exception($"film-element-item-note for {ownerNote} note for episode {episodeId} for season {seasonId} for movie {seriesId}  not found");
            }




            var parentComment = evaluatedItem.Comments?.FirstOrDefault(a => a.Id == parentCommentId);




            var commentToRemove = parentComment?.Comments?.FirstOrDefault(a => a.Id == commentId);

            // Both lookups use ?., so a missing parent also leaves commentToRemove null, and
            // either case ends here.
            if (parentComment == null || commentToRemove == null)
            {
                return;
            }

            var builder = Container.Resolve<IElementCommentBuilder>();

            

            // The reply is removed from the series side first, whether or not its author still has
            // a record.
            builder.RemoveComment(parentComment , commentId);



            // The author is read from the reply, so the user-side copy is removed from the person
            // who wrote it, not from the owner.
            var commentatorUser = Container.Resolve<IUserProvider>().GetUserByIdentifier(commentToRemove.Commentator);


            var commentatorUserSeriesComments = commentatorUser?.Series.Elements.FirstOrDefault(a => a.Series?.Id == seriesId);



            if (commentatorUserSeriesComments != null)
                {
                    var commentatorUserSeasonComment = commentatorUserSeriesComments?.SeasonLikeds?.FirstOrDefault(a => a.Season?.Id == seasonId);
                    var commentatorUserEpisodeComment = commentatorUserSeasonComment?.EpisodeLikeds?.FirstOrDefault(a => a.Episode?.Id == episodeId);

                    // The category comes from the owner's note Type. The parent is then found by
                    // parentCommentId among the author's comments on that item.
                    var commentatorUserFilmElementNote = commentatorUserEpisodeComment?.LocalCritics?.Elements?.FirstOrDefault(a => a.Type == filmElementUserNote.Type);


                    if (commentatorUserFilmElementNote != null)
                    {
                        var commentatorUserFilmElementNoteComment =
                                commentatorUserFilmElementNote.Comments?.FirstOrDefault(
                                    a => a.Id == parentCommentId);

                            if (commentatorUserFilmElementNoteComment != null)
                            {
                                builder.RemoveComment(commentatorUserFilmElementNoteComment ,
                                    commentToRemove.Id);



                            }
                        
                    }
                }


            // The author's record and then the series are saved. No activity entry is changed.
            Container.Resolve<IUserUpdater>().UpdateUser(commentatorUser);






            

            Container.Resolve<ISeriesUpdater>().Update(series);
        }
    }
}
