namespace Common.Datas.CollectionFactories.Activities
{
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class LikeOnEpisodeData.
    /// </summary>
    [DataContract]
    public class LikeOnEpisodeData : ActivityData, IActivitySeries
    {
        /// <summary>
        /// Internals this instance.
        /// </summary>
        public LikeOnEpisodeData(ActivityData parent) : base(parent)
        {
            this.Type = ActivityModelType.LikeOnEpisode;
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
        /// Gets or sets the liker identifier.
        /// </summary>
        /// <value>The liker identifier.</value>
        [DataMember]
        public string LikerId { get; set; }
    }
}
