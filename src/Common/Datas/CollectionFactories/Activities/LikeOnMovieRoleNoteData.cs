namespace Common.Datas.CollectionFactories.Activities
{
    using System;
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class LikeOnMovieRoleNoteData.
    /// </summary>
    [DataContract]
    public class LikeOnMovieRoleNoteData : ActivityData, IActivityMovie, ILikeRoleNotable
    {
        /// <summary>
        /// role sur un seul film realrole like sur un note role d'un seul film
        /// Internals the ActivityData.
        /// </summary>
        public LikeOnMovieRoleNoteData(ActivityData parent) : base(parent)
        {
            this.Type = ActivityModelType.LikeOnRoleNote;
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [DataMember]
        public Guid LikeId { get; set; }

        /// <summary>
        /// Gets or sets the liker identifier.
        /// </summary>
        /// <value>The liker identifier.</value>
        [DataMember]
        public string LikerId { get; set; }

        /// <summary>
        /// Gets or sets the movie identifier.
        /// </summary>
        /// <value>The movie identifier.</value>
        [DataMember]
        public string MovieId { get; set; }

        /// <summary>
        /// Gets or sets the role note.
        /// </summary>
        /// <value>The role note.</value>
        [DataMember]
        public Guid RoleNote { get; set; }

        /// <summary>
        /// Gets or sets the role noter identifier.
        /// </summary>
        /// <value>The role noter identifier.</value>
        [DataMember]
        public string RoleNoterId { get; set; }
    }
}
