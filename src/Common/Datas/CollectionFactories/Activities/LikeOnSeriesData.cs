namespace Common.Datas.CollectionFactories.Activities
{
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class LikeOnSeriesData.
    /// </summary>
    [DataContract]
    public class LikeOnSeriesData : ActivityData, IActivitySeries
    {
        /// <summary>
        /// Internals this instance.
        /// </summary>
        public LikeOnSeriesData(ActivityData parent) : base(parent)
        {
            // This runs after base(parent), so LikeOnSeries is set over any Type the base
            // constructor assigned.
            this.Type = ActivityModelType.LikeOnSeries;
        }

        /// <summary>
        /// Gets or sets the series identifier.
        /// </summary>
        /// <value>The series identifier.</value>
        [DataMember]
        public string SeriesId { get; set; }

        /// <summary>
        /// Gets or sets the liker identifier.
        /// </summary>
        /// <value>The liker identifier.</value>
        [DataMember]
        public string LikerId { get; set; }
    }
}
