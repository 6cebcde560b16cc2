/*
 * Collects every user id that a batch of activities refers to, so the ids can be loaded together.
 * Each activity first gives its acting user's UserId. Its Type then selects the extra people to
 * add: commentators, likers, noters, parent commentators and reacting users, or the authors of
 * critics. All ids go into one list in the order they are met, and duplicates are removed once at
 * the end.
 */
using Common.Datas.CollectionFactories.Activities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Core.Activities.Extractors
{
    /// <summary>
    /// Contract for turning a batch of activities into the ids of one kind of entity;
    /// implementations must use the method name exactly as spelled here.
    /// </summary>
    public interface IActivitiesEntityIdsExtractor
    {
        IEnumerable<string> GetEnityIds(IEnumerable<ActivityData> data);
    }

    /// <summary>
    /// Implementation for user ids: it reads only the properties named in the switch and needs no
    /// provider or loader.
    /// </summary>
    public class ActivitiesUserIdsExtractor : IActivitiesEntityIdsExtractor
    {
        /// <summary>
        /// A null sequence throws ArgumentNullException and an empty one returns an empty list; a
        /// null element fails at item.UserId with NullReferenceException.
        /// </summary>
        public IEnumerable<string> GetEnityIds(IEnumerable<ActivityData> data)
        {
            if (data == null) throw new ArgumentNullException("data");

            // Repeats are allowed here because de-duplication happens once at the end, so no case
            // below needs to check what was already added.
            var ids = new List<string>();
            // Items are handled in input order, which sets the order of ids in the result.
            foreach (var item in data)
            {
                // The acting user is added for every activity, before the switch, so types that
                // reach default still give this one id.
                ids.Add(item.UserId);
                // Type decides which data class is expected. If the runtime class does not match,
                // the as-cast gives null and the case throws InvalidCastException with the message
                // item, ending the whole call with no partial result.
                switch (item.Type)
                {
                    // A comment on a movie adds only the commentator, who may be the same as
                    // UserId; such a repeat is removed at the end.
                    case Core.Activities.Models.ActivityModelType.CommentOnMovie:
                        // Every case follows the same pattern: cast, throw if the cast failed, add
                        // ids, break. C# rejects fall-through from a case that contains
                        // statements, so each one must end in break.
                        var commentOnMovie = item as CommentOnMovieData;
                        if (commentOnMovie == null) throw new InvalidCastException("item");
                        ids.Add(commentOnMovie.CommentatorId);
                        break;
                    // The category-note and role-note variants also add the author of the note
                    // being commented on, so each gives two ids besides UserId.
                    case Core.Activities.Models.ActivityModelType.CommentOnCategoryNote:
                        var commentOnCategoryNote = item as CommentOnCategoryNoteData;
                        if (commentOnCategoryNote == null) throw new InvalidCastException("item");
                        // The noter is added before the commentator, so when both are new ids the
                        // noter appears earlier in the result.
                        ids.Add(commentOnCategoryNote.CategoryNoterId);
                        ids.Add(commentOnCategoryNote.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnRoleNote:
                        var commentOnMovieRoleNote = item as CommentOnMovieRoleNoteData;
                        if (commentOnMovieRoleNote == null) throw new InvalidCastException("item");
                        ids.Add(commentOnMovieRoleNote.RoleNoterId);
                        ids.Add(commentOnMovieRoleNote.CommentatorId);
                        break;
                    // A reaction on a comment under a category note gives three ids: the note's
                    // author, the author of the parent comment and the user who reacted.
                    case Core.Activities.Models.ActivityModelType.ReactionOnCommentCategoryNote:
                        var reactionOnCommentCategory = item as ReactionOnCommentCategoryData;
                        if (reactionOnCommentCategory == null) throw new InvalidCastException("item");
                        ids.Add(reactionOnCommentCategory.CategoryNoterId);
                        ids.Add(reactionOnCommentCategory.CommentatorParentId);
                        ids.Add(reactionOnCommentCategory.ReactionUserId);
                        break;
                    // A reaction on a movie comment has no note behind it, so only the parent
                    // commentator and the reacting user are added.
                    case Core.Activities.Models.ActivityModelType.ReactionOnCommentMovie:
                        var reactionOnCommentMovie = item as ReactionOnCommentMovieData;
                        if (reactionOnCommentMovie == null) throw new InvalidCastException("item");
                        ids.Add(reactionOnCommentMovie.CommentatorParentId);
                        ids.Add(reactionOnCommentMovie.ReactionUserId);
                        break;
                    // Same as the category reaction, but with the role note's author, added last
                    // here instead of first; the order only affects where a new id first appears
                    // in the result.
                    case Core.Activities.Models.ActivityModelType.ReactionOnCommentRoleNote:
                        var reactionOnCommentRoleNote = item as ReactionOnCommentRoleNoteData;
                        if (reactionOnCommentRoleNote == null) throw new InvalidCastException("item");
                        ids.Add(reactionOnCommentRoleNote.CommentatorParentId);
                        ids.Add(reactionOnCommentRoleNote.ReactionUserId);
                        ids.Add(reactionOnCommentRoleNote.RoleNoterId);
                        break;
                    // Likes add the liker; the category-note and role-note variants below also add
                    // the note's author ahead of the liker.
                    case Core.Activities.Models.ActivityModelType.LikeOnMovie:
                        var likeOnMovie = item as LikeOnMovieData;
                        if (likeOnMovie == null) throw new InvalidCastException("item");
                        ids.Add(likeOnMovie.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnCategoryNote:
                        var likeOnCategoryNote = item as LikeOnCategoryNoteData;
                        if (likeOnCategoryNote == null) throw new InvalidCastException("item");
                        ids.Add(likeOnCategoryNote.CategoryNoterId);
                        ids.Add(likeOnCategoryNote.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnRoleNote:
                        var likeOnMovieRoleNote = item as LikeOnMovieRoleNoteData;
                        if (likeOnMovieRoleNote == null) throw new InvalidCastException("item");
                        ids.Add(likeOnMovieRoleNote.RoleNoterId);
                        ids.Add(likeOnMovieRoleNote.LikerId);
                        break;
                    // Notes on a movie category or role add only the noter.
                    case Core.Activities.Models.ActivityModelType.NoteOnMovieCategory:
                        var noteOnMovieCategory = item as NoteOnMovieCategoryData;
                        if (noteOnMovieCategory == null) throw new InvalidCastException("item");
                        ids.Add(noteOnMovieCategory.CategoryNoterId);
                        break;
                    case Core.Activities.Models.ActivityModelType.NoteOnMovieRole:
                        var noteOnMovieRole = item as NoteOnMovieRoleData;
                        if (noteOnMovieRole == null) throw new InvalidCastException("item");
                        ids.Add(noteOnMovieRole.RoleNoterId);
                        break;
                    // News activities add a single id, either the commentator or the liker.
                    case Core.Activities.Models.ActivityModelType.CommentOnNews:
                        var commentOnNews = item as CommentOnNewsData;
                        if (commentOnNews == null) throw new InvalidCastException("item");
                        ids.Add(commentOnNews.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnNews:
                        var likeOnNews = item as LikeOnNewsData;
                        if (likeOnNews == null) throw new InvalidCastException("item");
                        ids.Add(likeOnNews.LikerId);
                        break;
                    // Critic activities read UserCritic, and Liker for likes, instead of the
                    // CommentatorId or LikerId properties used elsewhere. A new critic adds only
                    // its author, while likes and comments on a critic add the liker or
                    // commentator first and then the critic's author.
                    case Core.Activities.Models.ActivityModelType.CriticOnMovie:
                        //movie critic
                        var criticOnMovie = item as CriticOnMovieData;
                        if (criticOnMovie == null) throw new InvalidCastException("item");
                        ids.Add(criticOnMovie.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnCriticMovie:
                        var likeOnCriticMovie = item as LikeOnCriticMovieData;
                        if (likeOnCriticMovie == null) throw new InvalidCastException("item");
                        // The liker comes before the critic's author here, the reverse of the note
                        // likes above, where the note's author comes first.
                        ids.Add(likeOnCriticMovie.Liker);
                        ids.Add(likeOnCriticMovie.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnCriticMovie:
                        var commentOnCriticMovie = item as CommentOnCriticMovieData;
                        if (commentOnCriticMovie == null) throw new InvalidCastException("item");
                        ids.Add(commentOnCriticMovie.CommentatorId);
                        ids.Add(commentOnCriticMovie.UserCritic);
                        break;
                    // The series, season and episode critic cases repeat the movie critic pattern
                    // exactly, each with its own data class.
                    case Core.Activities.Models.ActivityModelType.CriticOnSeries:
                        //series critic
                        var criticOnSeries = item as CriticOnSeriesData;
                        if (criticOnSeries == null) throw new InvalidCastException("item");
                        ids.Add(criticOnSeries.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnCriticSeries:
                        var likeOnCriticSeries = item as LikeOnCriticSeriesData;
                        if (likeOnCriticSeries == null) throw new InvalidCastException("item");
                        ids.Add(likeOnCriticSeries.Liker);
                        ids.Add(likeOnCriticSeries.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnCriticSeries:
                        var commentOnCriticSeries = item as CommentOnCriticSeriesData;
                        if (commentOnCriticSeries == null) throw new InvalidCastException("item");
                        ids.Add(commentOnCriticSeries.CommentatorId);
                        ids.Add(commentOnCriticSeries.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CriticOnSeason:
                        //season critic
                        var criticOnSeason = item as CriticOnSeasonData;
                        if (criticOnSeason == null) throw new InvalidCastException("item");
                        ids.Add(criticOnSeason.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnCriticSeason:
                        var likeOnCriticSeason = item as LikeOnCriticSeasonData;
                        if (likeOnCriticSeason == null) throw new InvalidCastException("item");
                        ids.Add(likeOnCriticSeason.Liker);
                        ids.Add(likeOnCriticSeason.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnCriticSeason:
                        var commentOnCriticSeason = item as CommentOnCriticSeasonData;
                        if (commentOnCriticSeason == null) throw new InvalidCastException("item");
                        ids.Add(commentOnCriticSeason.CommentatorId);
                        ids.Add(commentOnCriticSeason.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CriticOnEpisode:
                        //episode critic
                        var criticOnEpisode = item as CriticOnEpisodeData;
                        if (criticOnEpisode == null) throw new InvalidCastException("item");
                        ids.Add(criticOnEpisode.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnCriticEpisode:
                        var likeOnCriticEpisode = item as LikeOnCriticEpisodeData;
                        if (likeOnCriticEpisode == null) throw new InvalidCastException("item");
                        ids.Add(likeOnCriticEpisode.Liker);
                        ids.Add(likeOnCriticEpisode.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnCriticEpisode:
                        var commentOnCriticEpisode = item as CommentOnCriticEpisodeData;
                        if (commentOnCriticEpisode == null) throw new InvalidCastException("item");
                        ids.Add(commentOnCriticEpisode.CommentatorId);
                        ids.Add(commentOnCriticEpisode.UserCritic);
                        break;
                    //series
                    case Core.Activities.Models.ActivityModelType.LikeOnSeries:
                        var likeOnSeries = item as LikeOnSeriesData;
                        if (likeOnSeries == null) throw new InvalidCastException("item");
                        ids.Add(likeOnSeries.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnSeason:
                        var likeOnSeason = item as LikeOnSeasonData;
                        if (likeOnSeason == null) throw new InvalidCastException("item");
                        ids.Add(likeOnSeason.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnEpisode:
                        var likeOnEpisode = item as LikeOnEpisodeData;
                        if (likeOnEpisode == null) throw new InvalidCastException("item");
                        ids.Add(likeOnEpisode.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnSeries:
                        var commentOnSeries = item as CommentOnSeriesData;
                        if (commentOnSeries == null) throw new InvalidCastException("item");
                        ids.Add(commentOnSeries.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnSeason:
                        var commentOnSeason = item as CommentOnSeasonData;
                        if (commentOnSeason == null) throw new InvalidCastException("item");
                        ids.Add(commentOnSeason.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnEpisode:
                        var commentOnEpisode = item as CommentOnEpisodeData;
                        if (commentOnEpisode == null) throw new InvalidCastException("item");
                        ids.Add(commentOnEpisode.CommentatorId);
                        break;
                    // The episode note cases mirror the movie note ones: a note adds the noter
                    // alone, and a like or comment on an episode note adds the noter first, then
                    // the liker or commentator.
                    case Core.Activities.Models.ActivityModelType.NoteOnEpisodeCategory:
                        var noteOnEpisodeCategory = item as NoteOnEpisodeCategoryData;
                        if (noteOnEpisodeCategory == null) throw new InvalidCastException("item");
                        ids.Add(noteOnEpisodeCategory.CategoryNoterId);
                        break;
                    case Core.Activities.Models.ActivityModelType.NoteOnEpisodeRole:
                        var noteOnEpisodeRole = item as NoteOnEpisodeRoleData;
                        if (noteOnEpisodeRole == null) throw new InvalidCastException("item");
                        ids.Add(noteOnEpisodeRole.RoleNoterId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnEpisodeRole:
                        var likeOnEpisodeRoleNote = item as LikeOnEpisodeRoleNoteData;
                        if (likeOnEpisodeRoleNote == null) throw new InvalidCastException("item");
                        ids.Add(likeOnEpisodeRoleNote.RoleNoterId);
                        ids.Add(likeOnEpisodeRoleNote.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnEpisodeCategory:
                        var likeOnEpisodeCategoryNote = item as LikeOnEpisodeCategoryNoteData;
                        if (likeOnEpisodeCategoryNote == null) throw new InvalidCastException("item");
                        ids.Add(likeOnEpisodeCategoryNote.CategoryNoterId);
                        ids.Add(likeOnEpisodeCategoryNote.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnEpisodeRole:
                        var commentOnEpisodeRoleNote = item as CommentOnEpisodeRoleNoteData;
                        if (commentOnEpisodeRoleNote == null) throw new InvalidCastException("item");
                        ids.Add(commentOnEpisodeRoleNote.RoleNoterId);
                        ids.Add(commentOnEpisodeRoleNote.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnEpisodeCategory:
                        var commentOnEpisodeCategoryNote = item as CommentOnEpisodeCategoryNoteData;
                        if (commentOnEpisodeCategoryNote == null) throw new InvalidCastException("item");
                        ids.Add(commentOnEpisodeCategoryNote.CategoryNoterId);
                        ids.Add(commentOnEpisodeCategoryNote.CommentatorId);
                        break;
                    // Any type not listed adds nothing beyond UserId and does not throw, so such
                    // activities pass through with a single id.
                    default:
                        break;
                }
            }

            // Distinct keeps the first occurrence of each id, and a null id stays as one value.
            // Example: user u1 comments on a category note by u2, then user u3 likes a movie with
            // LikerId u2; this gives u1, u2, u1, u3, u2 and returns u1, u2, u3. ToList fixes the
            // result so callers can enumerate it again without repeating the loop.
            return ids.Distinct().ToList();
        }
    }
}
