namespace Common.Datas.CollectionFactories.Activities
{
    using System;
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class NoteOnEpisodeCategoryData.
    /// </summary>
    [DataContract]
    public class NoteOnEpisodeCategoryData : ActivityData, IActivitySeries, INoteCategoryable
    {
        /// <summary>
        /// Internals this instance.
        /// </summary>
        public NoteOnEpisodeCategoryData(ActivityData parent) : base(parent)
        {
            this.Type = ActivityModelType.NoteOnEpisodeCategory;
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
        /// Gets or sets the category note identifier.
        /// </summary>
        /// <value>The category note identifier.</value>
        [DataMember]
        public Guid CategoryNoteId { get; set; }

        /// <summary>
        /// Gets or sets the category noter identifier.
        /// </summary>
        /// <value>The category noter identifier.</value>
        [DataMember]
        public string CategoryNoterId { get; set; }
    }
}
