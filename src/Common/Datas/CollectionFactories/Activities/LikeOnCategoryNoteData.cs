namespace Common.Datas.CollectionFactories.Activities
{
    using System;
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class LikeOnCategoryNoteData.
    /// </summary>
    [DataContract]
    public class LikeOnCategoryNoteData : ActivityData, IActivityMovie, ILikeCategoryNotable
    {
        /// <summary>
        /// note category sur un seul film synthefb like sur un note category d'un seul film
        /// Internals the LikeOnCategoryNote data.
        /// </summary>
        public LikeOnCategoryNoteData(ActivityData parent) : base(parent)
        {
            this.Type = ActivityModelType.LikeOnCategoryNote;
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
