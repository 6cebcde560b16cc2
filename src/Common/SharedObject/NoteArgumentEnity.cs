/*
 * Serializable pair of a note value and a NoteOperatorEnum operator.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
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
