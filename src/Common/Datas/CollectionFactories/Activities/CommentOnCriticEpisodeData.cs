namespace Common.Datas.CollectionFactories.Activities
{
    using System;
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class CommentOnCriticEpisodeData.
    /// </summary>
    [DataContract]
    public class CommentOnCriticEpisodeData : ActivityData, IActivitySeries, IActivityCritic, IActivityComment
    {
        /// <summary>
        /// Internals this instance.
        /// </summary>
        public CommentOnCriticEpisodeData(ActivityData parent) : base(parent)
        {
            this.Type = ActivityModelType.CommentOnCriticEpisode;
        }

        /// <summary>
        /// Gets or sets the comment identifier.
        /// </summary>
        /// <value>The comment identifier.</value>
        [DataMember]
        public Guid CommentId { get; set; }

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
        /// Gets or sets the critic identifier.
        /// </summary>
        /// <value>The critic identifier.</value>
        [DataMember]
        public Guid CriticId { get; set; }

        /// <summary>
        /// Gets or sets the commentator identifier.
        /// </summary>
        /// <value>The commentator identifier.</value>
        [DataMember]
        public string CommentatorId { get; set; }

        /// <summary>
        /// Gets or sets the user critic.
        /// </summary>
        /// <value>The user critic.</value>
        [DataMember]
        public string UserCritic { get; set; }
    }
}
