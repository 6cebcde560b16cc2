using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    /// <summary>A filter on the spectator note of the movies: the note and how to compare with it.</summary>
    [Serializable]
    [DataContract]
    public class NoteArgumentEnity
    {
        [DataMember]
        public double Note { get; set; }

        [DataMember]
        public NoteOperatorEnum Operator { get; set; }
    }
}
