using Common.Datas.CollectionFactories.Activities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Core.Activities.Extractors
{
    public interface IActivitiesEntityIdsExtractor
    {
        IEnumerable<string> GetEnityIds(IEnumerable<ActivityData> data);
    }

    public class ActivitiesUserIdsExtractor : IActivitiesEntityIdsExtractor
    {
        public IEnumerable<string> GetEnityIds(IEnumerable<ActivityData> data)
        {
            if (data == null) throw new ArgumentNullException("data");

            var ids = new List<string>();
            foreach (var item in data)
            {
                ids.Add(item.UserId);
                switch (item.Type)
                {
                    case Core.Activities.Models.ActivityModelType.CommentOnMovie:
                        var c1 = item as CommentOnMovieData;
                        if (c1 == null) throw new InvalidCastException("item");
                        ids.Add(c1.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnCategoryNote:
                        var c2 = item as CommentOnCategoryNoteData;
                        if (c2 == null) throw new InvalidCastException("item");
                        ids.Add(c2.CategoryNoterId);
                        ids.Add(c2.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnRoleNote:
                        var c3 = item as CommentOnMovieRoleNoteData;
                        if (c3 == null) throw new InvalidCastException("item");
                        ids.Add(c3.RoleNoterId);
                        ids.Add(c3.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.ReactionOnCommentCategoryNote:
                        var c4 = item as ReactionOnCommentCategoryData;
                        if (c4 == null) throw new InvalidCastException("item");
                        ids.Add(c4.CategoryNoterId);
                        ids.Add(c4.CommentatorParentId);
                        ids.Add(c4.ReactionUserId);
                        break;
                    case Core.Activities.Models.ActivityModelType.ReactionOnCommentMovie:
                        var c5 = item as ReactionOnCommentMovieData;
                        if (c5 == null) throw new InvalidCastException("item");
                        ids.Add(c5.CommentatorParentId);
                        ids.Add(c5.ReactionUserId);
                        break;
                    case Core.Activities.Models.ActivityModelType.ReactionOnCommentRoleNote:
                        var c6 = item as ReactionOnCommentRoleNoteData;
                        if (c6 == null) throw new InvalidCastException("item");
                        ids.Add(c6.CommentatorParentId);
                        ids.Add(c6.ReactionUserId);
                        ids.Add(c6.RoleNoterId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnMovie:
                        var c7 = item as LikeOnMovieData;
                        if (c7 == null) throw new InvalidCastException("item");
                        ids.Add(c7.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnCategoryNote:
                        var c8 = item as LikeOnCategoryNoteData;
                        if (c8 == null) throw new InvalidCastException("item");
                        ids.Add(c8.CategoryNoterId);
                        ids.Add(c8.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnRoleNote:
                        var c9 = item as LikeOnMovieRoleNoteData;
                        if (c9 == null) throw new InvalidCastException("item");
                        ids.Add(c9.RoleNoterId);
                        ids.Add(c9.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.NoteOnMovieCategory:
                        var c10 = item as NoteOnMovieCategoryData;
                        if (c10 == null) throw new InvalidCastException("item");
                        ids.Add(c10.CategoryNoterId);
                        break;
                    case Core.Activities.Models.ActivityModelType.NoteOnMovieRole:
                        var c11 = item as NoteOnMovieRoleData;
                        if (c11 == null) throw new InvalidCastException("item");
                        ids.Add(c11.RoleNoterId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnNews:
                        var c18 = item as CommentOnNewsData;
                        if (c18 == null) throw new InvalidCastException("item");
                        ids.Add(c18.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnNews:
                        var c19 = item as LikeOnNewsData;
                        if (c19 == null) throw new InvalidCastException("item");
                        ids.Add(c19.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CriticOnMovie:
                        //movie critic
                        var c20 = item as CriticOnMovieData;
                        if (c20 == null) throw new InvalidCastException("item");
                        ids.Add(c20.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnCriticMovie:
                        var c21 = item as LikeOnCriticMovieData;
                        if (c21 == null) throw new InvalidCastException("item");
                        ids.Add(c21.Liker);
                        ids.Add(c21.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnCriticMovie:
                        var c22 = item as CommentOnCriticMovieData;
                        if (c22 == null) throw new InvalidCastException("item");
                        ids.Add(c22.CommentatorId);
                        ids.Add(c22.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CriticOnSeries:
                        //series critic
                        var c23 = item as CriticOnSeriesData;
                        if (c23 == null) throw new InvalidCastException("item");
                        ids.Add(c23.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnCriticSeries:
                        var c24 = item as LikeOnCriticSeriesData;
                        if (c24 == null) throw new InvalidCastException("item");
                        ids.Add(c24.Liker);
                        ids.Add(c24.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnCriticSeries:
                        var c25 = item as CommentOnCriticSeriesData;
                        if (c25 == null) throw new InvalidCastException("item");
                        ids.Add(c25.CommentatorId);
                        ids.Add(c25.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CriticOnSeason:
                        //season critic
                        var c26 = item as CriticOnSeasonData;
                        if (c26 == null) throw new InvalidCastException("item");
                        ids.Add(c26.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnCriticSeason:
                        var c27 = item as LikeOnCriticSeasonData;
                        if (c27 == null) throw new InvalidCastException("item");
                        ids.Add(c27.Liker);
                        ids.Add(c27.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnCriticSeason:
                        var c28 = item as CommentOnCriticSeasonData;
                        if (c28 == null) throw new InvalidCastException("item");
                        ids.Add(c28.CommentatorId);
                        ids.Add(c28.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CriticOnEpisode:
                        //episode critic
                        var c29 = item as CriticOnEpisodeData;
                        if (c29 == null) throw new InvalidCastException("item");
                        ids.Add(c29.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnCriticEpisode:
                        var c30 = item as LikeOnCriticEpisodeData;
                        if (c30 == null) throw new InvalidCastException("item");
                        ids.Add(c30.Liker);
                        ids.Add(c30.UserCritic);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnCriticEpisode:
                        var c31 = item as CommentOnCriticEpisodeData;
                        if (c31 == null) throw new InvalidCastException("item");
                        ids.Add(c31.CommentatorId);
                        ids.Add(c31.UserCritic);
                        break;
                    //series
                    case Core.Activities.Models.ActivityModelType.LikeOnSeries:
                        var c35 = item as LikeOnSeriesData;
                        if (c35 == null) throw new InvalidCastException("item");
                        ids.Add(c35.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnSeason:
                        var c36 = item as LikeOnSeasonData;
                        if (c36 == null) throw new InvalidCastException("item");
                        ids.Add(c36.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnEpisode:
                        var c37 = item as LikeOnEpisodeData;
                        if (c37 == null) throw new InvalidCastException("item");
                        ids.Add(c37.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnSeries:
                        var c38 = item as CommentOnSeriesData;
                        if (c38 == null) throw new InvalidCastException("item");
                        ids.Add(c38.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnSeason:
                        var c39 = item as CommentOnSeasonData;
                        if (c39 == null) throw new InvalidCastException("item");
                        ids.Add(c39.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnEpisode:
                        var c40 = item as CommentOnEpisodeData;
                        if (c40 == null) throw new InvalidCastException("item");
                        ids.Add(c40.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.NoteOnEpisodeCategory:
                        var c41 = item as NoteOnEpisodeCategoryData;
                        if (c41 == null) throw new InvalidCastException("item");
                        ids.Add(c41.CategoryNoterId);
                        break;
                    case Core.Activities.Models.ActivityModelType.NoteOnEpisodeRole:
                        var c42 = item as NoteOnEpisodeRoleData;
                        if (c42 == null) throw new InvalidCastException("item");
                        ids.Add(c42.RoleNoterId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnEpisodeRole:
                        var c43 = item as LikeOnEpisodeRoleNoteData;
                        if (c43 == null) throw new InvalidCastException("item");
                        ids.Add(c43.RoleNoterId);
                        ids.Add(c43.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.LikeOnEpisodeCategory:
                        var c44 = item as LikeOnEpisodeCategoryNoteData;
                        if (c44 == null) throw new InvalidCastException("item");
                        ids.Add(c44.CategoryNoterId);
                        ids.Add(c44.LikerId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnEpisodeRole:
                        var c45 = item as CommentOnEpisodeRoleNoteData;
                        if (c45 == null) throw new InvalidCastException("item");
                        ids.Add(c45.RoleNoterId);
                        ids.Add(c45.CommentatorId);
                        break;
                    case Core.Activities.Models.ActivityModelType.CommentOnEpisodeCategory:
                        var c46 = item as CommentOnEpisodeCategoryNoteData;
                        if (c46 == null) throw new InvalidCastException("item");
                        ids.Add(c46.CategoryNoterId);
                        ids.Add(c46.CommentatorId);
                        break;
                    default:
                        break;
                }
            }

            return ids.Distinct().ToList();
        }
    }
}
