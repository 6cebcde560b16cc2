/*
 * Activity of type CommentOnRoleNote: a comment (Guid CommentId, by CommentatorId) on a role note
 * of the movie MovieId. The role note is identified by the Guid RoleNote and its author by
 * RoleNoterId. The constructor copies parent's base fields, then sets Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnMovieRoleNoteData : ActivityData, IActivityMovie, IActivityComment
    {
        public CommentOnMovieRoleNoteData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnRoleNote;
        }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }

        [DataMember]
        public string MovieId { get; set; }

        [DataMember]
        public Guid RoleNote { get; set; }

        [DataMember]
        public string RoleNoterId { get; set; }
    }
}
