/*
 * Activity of type CommentOnEpisodeRole: a comment (Guid CommentId, by CommentatorId) on a role
 * note, which is identified by the Guid RoleNote and its author by RoleNoterId. The note belongs
 * to one episode, addressed by SeriesId, SeasonId and EpisodeId. The constructor copies parent's
 * base fields before setting Type.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Activities.Models;

namespace Common.Datas.CollectionFactories.Activities
{
    [DataContract]
    public class CommentOnEpisodeRoleNoteData : ActivityData, IActivitySeries, IActivityComment
    {
        public CommentOnEpisodeRoleNoteData(ActivityData parent) : base(parent)
        {
            Type = ActivityModelType.CommentOnEpisodeRole;
        }

        [DataMember]
        public Guid CommentId { get; set; }

        [DataMember]
        public string CommentatorId { get; set; }

        [DataMember]
        public string SeriesId { get; set; }

        [DataMember]
        public string SeasonId { get; set; }

        [DataMember]
        public string EpisodeId { get; set; }

        [DataMember]
        public Guid RoleNote { get; set; }

        [DataMember]
        public string RoleNoterId { get; set; }
    }
}
