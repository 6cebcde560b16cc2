namespace Common.Datas.CollectionFactories.Activities
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class ReactionOnCommentRoleNoteData.
    /// </summary>
    [DataContract]
    public class ReactionOnCommentRoleNoteData : ActivityData, IActivityMovie
    {
        /// <summary>
        /// tlt sur note role d'un film (autant de tlts que de notes role sur un film)
        /// Internals the ReactionOnComment data.
        /// </summary>
        public ReactionOnCommentRoleNoteData(ActivityData parent)
        {
            // Unlike the sibling classes, this constructor does not pass parent to a base
            // constructor. It copies by reflection every public property of parent's runtime type,
            // including properties declared only on a subclass. A null parent throws here.
            foreach (var pi in parent.GetType().GetProperties())
            {
                var v = pi.GetValue(parent, null);
                // Properties are matched by name only, and names this class lacks are skipped. A
                // matching property with no setter, or with an incompatible type, makes SetValue
                // throw.
                this.GetType().GetProperty(pi.Name)?.SetValue(this, v, null);
            }
            
            // This must come after the copy loop, because a settable Type on parent would
            // otherwise be the value left in place.
            this.Type = ActivityModelType.ReactionOnCommentRoleNote;
        }

        /// <summary>
        /// Gets or sets the reaction identifier.
        /// </summary>
        /// <value>The reaction identifier.</value>
        [DataMember]
        public Guid ReactionId { get; set; }

        /// <summary>
        /// Gets or sets the reaction user identifier.
        /// </summary>
        /// <value>The reaction user identifier.</value>
        [DataMember]
        public string ReactionUserId { get; set; }

        /// <summary>
        ///     Gets or sets the Cinema Id
        /// </summary>
        [DataMember]
        public string MovieId { get; set; }

        /// <summary>
        /// Gets or sets the commentary parent identifier.
        /// </summary>
        /// <value>The commentary parent identifier.</value>
        [DataMember]
        public Guid CommentParentId { get; set; }

        /// <summary>
        /// Gets or sets the commentator parent identifier.
        /// </summary>
        /// <value>The commentator parent identifier.</value>
        [DataMember]
        public string CommentatorParentId { get; set; }

        /// <summary>
        /// Gets or sets the NoteRole identifier.
        /// </summary>
        /// <value>The role note identifier.</value>
        [DataMember]
        public Guid RoleNoteId { get; set; }

        /// <summary>
        /// Gets or sets the NoteRole noter identifier.
        /// </summary>
        /// <value>The role noter identifier.</value>
        [DataMember]
        public string RoleNoterId { get; set; }
    }
}
