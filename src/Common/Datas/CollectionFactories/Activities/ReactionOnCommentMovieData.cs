namespace Common.Datas.CollectionFactories.Activities
{
    using System;
    using System.Reflection;
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;


    /// <summary>
    /// Class ReactionOnCommentMovieData.
    /// </summary>
    [DataContract]
    public class ReactionOnCommentMovieData : ActivityData, IActivityMovie
    {
        /// <summary>
        /// tlt sur commentaire d'un seul film
        /// Internals the ReactionOnComment data.
        /// </summary>
        public ReactionOnCommentMovieData(ActivityData parent)
        {
            foreach (var pi in parent.GetType().GetProperties())
            {
                var v = pi.GetValue(parent, null);
                this.GetType().GetProperty(pi.Name)?.SetValue(this, v, null);
            }
            
            this.Type = ActivityModelType.ReactionOnCommentMovie;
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
    }
}
