/*
 * A liked film element that adds an evaluation type to the base liked element, serialized as a
 * data contract.
 */
using System;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class FilmItemLiked : ElementBaseLiked
    {
        public FilmItemLiked()
        {
        }

        public FilmItemLiked(ElementBaseLiked parent) : base(parent)
        {
        }

        /// <summary>
        /// Serialized with the element.
        /// </summary>
        [DataMember]
        public EvaluateElementType Type { get; set; }

    }
}
