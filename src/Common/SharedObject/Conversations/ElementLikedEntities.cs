/*
 * A liked-element set whose Elements list supplies the base class's degree and name queries
 * through GetLikedElements. If the list is null, the base treats it as empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [Serializable, DataContract]
    public class ElementLikedEntities : ElementsSystemLikedBase
    {
        public ElementLikedEntities()
        {
            Elements = new List<ElementLiked>();
        }

        [DataMember]
        public List<ElementLiked> Elements { get; set; }

        protected override IEnumerable<IElementLiked> GetLikedElements()
        {
            return Elements;
        }
    }
}
