namespace Common.Datas.CollectionFactories.Activities
{
    using System;
    using System.Runtime.Serialization;
    using Common.Core.Activities.Models;

    /// <summary>
    /// Class NoteOnMovieCategoryData.
    /// </summary>
    [DataContract]
    public class NoteOnMovieCategoryData : ActivityData, IActivityMovie, INoteCategoryable
    {
        /// <summary>
        /// note category sur un seul film lambda note category
        /// Internals the NoteOnMovieCategory data.
        /// </summary>
        public NoteOnMovieCategoryData(ActivityData parent) : base(parent)
        {
            this.Type = ActivityModelType.NoteOnMovieCategory;
        }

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
