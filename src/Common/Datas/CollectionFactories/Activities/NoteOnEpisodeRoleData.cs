namespace Common.Datas.CollectionFactories.Activities
{
    using System;
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class NoteOnEpisodeRoleData.
    /// </summary>
    [DataContract]
    public class NoteOnEpisodeRoleData : ActivityData, IActivitySeries, INoteRolable
    {
        /// <summary>
        /// Internals this instance.
        /// </summary>
        public NoteOnEpisodeRoleData(ActivityData parent) : base(parent)
        {
            this.Type = ActivityModelType.NoteOnEpisodeRole;
        }

        /// <summary>
        /// Gets or sets the series identifier.
        /// </summary>
        /// <value>The series identifier.</value>
        [DataMember]
        public string SeriesId { get; set; }

        /// <summary>
        /// Gets or sets the season identifier.
        /// </summary>
        /// <value>The season identifier.</value>
        [DataMember]
        public string SeasonId { get; set; }

        /// <summary>
        /// Gets or sets the episode identifier.
        /// </summary>
        /// <value>The episode identifier.</value>
        [DataMember]
        public string EpisodeId { get; set; }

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
