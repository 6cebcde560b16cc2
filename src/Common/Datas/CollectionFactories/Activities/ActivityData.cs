/*
 * Base record for a user activity: who acted (UserId), when (Date, optional UpdatedDate) and which
 * kind of activity it is (Type). Concrete activities derive from it and are built in two steps.
 * First a base instance is created, for example by ActivityFactory. Then it is passed to a
 * subclass constructor, which copies every same-named property from it by reflection and then sets
 * its own Type. The known-type attributes register each subclass with both the data contract
 * serializer and the MongoDB BSON serializer, so data stored as a subclass can be read back as
 * that subclass.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.Datas.CollectionFactories.Activities
{
    // A subclass has to appear both in this KnownType list and in BsonKnownTypes below; if it is
    // missing from either, that serializer may not recognize it when reading data typed as
    // ActivityData.
    [Serializable]
    [DataContract]
    [KnownType(typeof(CommentOnMovieData))]
    [KnownType(typeof(CommentOnMovieRoleNoteData))]
    [KnownType(typeof(CommentOnCategoryNoteData))]
    [KnownType(typeof(ReactionOnCommentCategoryData))]
    [KnownType(typeof(ReactionOnCommentMovieData))]
    [KnownType(typeof(ReactionOnCommentRoleNoteData))]
    [KnownType(typeof(LikeOnCategoryNoteData))]
    [KnownType(typeof(LikeOnMovieData))]
    [KnownType(typeof(LikeOnMovieRoleNoteData))]
    [KnownType(typeof(NoteOnMovieRoleData))]
    [KnownType(typeof(NoteOnMovieCategoryData))]
    [KnownType(typeof(AddAsFavoriteMovieData))]
    [KnownType(typeof(AddAsMovieToWatchData))]
    [KnownType(typeof(AddAsMovieAreadyWatchedData))]
    [KnownType(typeof(LikeOnNewsData))]
    [KnownType(typeof(CommentOnNewsData))]
    [KnownType(typeof(CriticOnMovieData))]
    [KnownType(typeof(CriticOnSeriesData))]
    [KnownType(typeof(CriticOnSeasonData))]
    [KnownType(typeof(CriticOnEpisodeData))]
    [KnownType(typeof(LikeOnCriticMovieData))]
    [KnownType(typeof(LikeOnCriticSeriesData))]
    [KnownType(typeof(LikeOnCriticSeasonData))]
    [KnownType(typeof(LikeOnCriticEpisodeData))]
    [KnownType(typeof(CommentOnCriticMovieData))]
    [KnownType(typeof(CommentOnCriticSeriesData))]
    [KnownType(typeof(CommentOnCriticSeasonData))]
    [KnownType(typeof(CommentOnCriticEpisodeData))]
    [KnownType(typeof(CommentOnSeriesData))]
    [KnownType(typeof(CommentOnSeasonData))]
    [KnownType(typeof(CommentOnEpisodeData))]
    [KnownType(typeof(LikeOnSeriesData))]
    [KnownType(typeof(LikeOnSeasonData))]
    [KnownType(typeof(LikeOnEpisodeData))]
    [KnownType(typeof(LikeOnEpisodeRoleNoteData))]
    [KnownType(typeof(NoteOnEpisodeRoleData))]
    [KnownType(typeof(NoteOnEpisodeCategoryData))]
    [KnownType(typeof(CommentOnEpisodeRoleNoteData))]
    [KnownType(typeof(CommentOnEpisodeCategoryNoteData))]
    [KnownType(typeof(LikeOnEpisodeCategoryNoteData))]

    [BsonKnownTypes(
        typeof(CommentOnMovieData),
        typeof(CommentOnMovieRoleNoteData),
        typeof(CommentOnCategoryNoteData),
        typeof(ReactionOnCommentCategoryData),
        typeof(ReactionOnCommentMovieData),
        typeof(ReactionOnCommentRoleNoteData),
        typeof(LikeOnCategoryNoteData),
        typeof(LikeOnMovieData),
        typeof(LikeOnMovieRoleNoteData),
        typeof(NoteOnMovieRoleData),
        typeof(NoteOnMovieCategoryData),
        typeof(AddAsFavoriteMovieData),
        typeof(AddAsMovieToWatchData),
        typeof(AddAsMovieAreadyWatchedData),
        typeof(LikeOnNewsData),
        typeof(CommentOnNewsData),
        typeof(CriticOnMovieData),
        typeof(CriticOnSeriesData),
        typeof(CriticOnSeasonData),
        typeof(CriticOnEpisodeData),
        typeof(LikeOnCriticMovieData),
        typeof(LikeOnCriticSeriesData),
        typeof(LikeOnCriticSeasonData),
        typeof(LikeOnCriticEpisodeData),
        typeof(CommentOnCriticMovieData),
        typeof(CommentOnCriticSeriesData),
        typeof(CommentOnCriticSeasonData),
        typeof(CommentOnCriticEpisodeData),
        typeof(CommentOnSeriesData),
        typeof(CommentOnSeasonData),
        typeof(CommentOnEpisodeData),
        typeof(LikeOnSeriesData),
        typeof(LikeOnSeasonData),
        typeof(LikeOnEpisodeData),
        typeof(LikeOnEpisodeRoleNoteData),
        typeof(NoteOnEpisodeRoleData),
        typeof(NoteOnEpisodeCategoryData),
        typeof(CommentOnEpisodeRoleNoteData),
        typeof(CommentOnEpisodeCategoryNoteData),
        typeof(LikeOnEpisodeCategoryNoteData)
    )]

    public class ActivityData : SharedObject.Data
    {
        // Used by ActivityFactory's object initializer; subclasses only offer the copying
        // constructor.
        public ActivityData()
        {
        }

        // Copies parent's state into this instance. The copy is shallow, so reference values end
        // up shared, and a null parent throws at parent.GetType().
        public ActivityData(ActivityData parent)
        {
            // Reads the public properties of parent's runtime type, so a subclass passed as parent
            // contributes its extra properties too.
            var properties = parent.GetType().GetProperties();
            foreach (var property in properties)
            {
                var ownProperty = GetType().GetProperty(property.Name);
                // Properties this instance's type lacks are skipped by the null check; a
                // same-named property of an incompatible type makes SetValue throw.
                ownProperty?.SetValue(this,property.GetValue(parent,null),null);
            }
        }

        [DataMember]
        public string UserId { get; set; }

        // ActivityFactory fills this from DateTime.Now, so it holds local time.
        [DataMember]
        public DateTime Date { get; set; }

        // Stays null until assigned; ActivityFactory leaves it unset.
        [DataMember]
        public DateTime? UpdatedDate { get; set; }

        // Subclass constructor bodies run after the base copy, so they overwrite any Type copied
        // from parent; a bare ActivityData keeps the enum's default.
        [DataMember]
        public ActivityModelType Type { get; set; }
    }
}
