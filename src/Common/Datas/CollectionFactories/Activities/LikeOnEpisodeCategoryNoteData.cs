namespace Common.Datas.CollectionFactories.Activities
{
    using System;
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class LikeOnEpisodeCategoryNoteData.
    /// </summary>
    [DataContract]
    public class LikeOnEpisodeCategoryNoteData : ActivityData, IActivitySeries, ILikeCategoryNotable
    {
        /// <summary>
        /// Internals this instance.
        /// </summary>
        public LikeOnEpisodeCategoryNoteData(ActivityData parent) : base(parent)
        {
            this.Type = ActivityModelType.LikeOnEpisodeCategory;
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
