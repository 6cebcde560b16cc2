namespace Common.Datas.CollectionFactories.Activities
{
    using System;
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class NoteOnMovieRoleData.
    /// </summary>
    [DataContract]
    public class NoteOnMovieRoleData : ActivityData, IActivityMovie, INoteRolable
    {
        /// <summary>
        /// role sur un seul film lambda note role
        /// Internals the NoteOnMovieRole data.
        /// </summary>
        public NoteOnMovieRoleData(ActivityData parent) : base(parent)
        {
            this.Type = ActivityModelType.NoteOnMovieRole;
        }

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
