using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Evrifen.Service.Utilities;
using Common.Updaters.Notes;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.Conversations
{
    /// <summary>
    /// Both the KnownType and BsonKnownTypes lists must name every derived class. Otherwise a
    /// derived instance held in a base-typed member cannot be read back as its own type.
    /// </summary>
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements(Inherited = true)]
    [KnownType(typeof(MovieLiked))]
    [KnownType(typeof(RoleLiked))]
    [KnownType(typeof(SeriesLiked))]
    [KnownType(typeof(SeasonLiked))]
    [KnownType(typeof(EpisodeLiked))]
    [KnownType(typeof(FilmItemLiked))]
    [KnownType(typeof(FilmItemLikedWithImage))]
    [BsonKnownTypes(typeof(MovieLiked), typeof(RoleLiked), typeof(SeriesLiked), typeof(SeasonLiked), typeof(EpisodeLiked), typeof(FilmItemLiked), typeof(FilmItemLikedWithImage))]
    public class ElementBaseLiked : IAddableToUserElements, ICommentables, ILikeables
    {
        /// <summary>
        /// Comments and Likes start empty so a new element can be commented on or liked straight
        /// away.
        /// </summary>
        public ElementBaseLiked()
        {
            Comments = new List<LocalComment>();
            Likes = new List<Like>();
        }

        /// <summary>
        /// Copies every value of <paramref name="parent"/> that this element can hold, so that a derived element
        /// (e.g. one with an image) keeps the values of the specific type it is built from. Lists are shared, not cloned.
        /// </summary>
        public ElementBaseLiked(ElementBaseLiked parent) : this()
        {
            // Fails at once on null instead of producing an element with only empty lists.
            if (parent == null)
            {
                throw new ArgumentNullException(nameof(parent));
            }

            Utility.TransfertProperties(parent, this);
        }

        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public DateTime? UpdatedDate { get; set; }

        [DataMember]
        public double Degree { get; set; }

        [DataMember]
        public string Pattern { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public List<LocalComment> Comments { get; set; }

        [DataMember]
        public List<Like> Likes { get; set; }
    }
}
