namespace Common.Datas.CollectionFactories.Activities
{
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class LikeOnMovieData.
    /// </summary>
    [DataContract]
    public class LikeOnMovieData : ActivityData, IActivityMovie
    {
        /// <summary>
        /// Internals this instance.
        /// </summary>
        public LikeOnMovieData(ActivityData parent) : base(parent)
        {
            this.Type = ActivityModelType.LikeOnMovie;
        }

        /// <summary>
        /// Gets or sets the movie identifier.
        /// </summary>
        /// <value>The movie identifier.</value>
        [DataMember]
        public string MovieId { get; set; }

        /// <summary>
        /// Gets or sets the liker identifier.
        /// </summary>
        /// <value>The liker identifier.</value>
        [DataMember]
        public string LikerId { get; set; }
    }
}
