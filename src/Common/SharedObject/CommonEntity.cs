/*
 * Abstract base for named, linked entities that can carry comments and likes. Both lists start
 * empty, so callers can append without null checks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.Updaters.Notes;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    public abstract class CommonEntity : Data, ICommentables, ILikeables
    {
        protected CommonEntity()
        {
            Comments = new List<LocalComment>();
            Likes = new List<Like>();
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public List<LocalComment> Comments { get; set; }

        [DataMember]
        public List<Like> Likes { get; set; }

        /// <summary>
        /// The name reported through the base Data type is the Name property.
        /// </summary>
        public override string GetName()
        {
            return Name;
        }

        /// <summary>
        /// Returns null unless a derived type overrides it.
        /// </summary>
        public virtual string GetImage()
        {
            return null;
        }
    }
}
