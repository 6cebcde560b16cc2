/*
 * Serializable email record with flags for whether the address has been activated and whether a
 * message has been sent.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [Serializable, DataContract]
    public class EmailEntity
    {
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public bool EmailIsActivated { get; set; }
        [DataMember]
        public bool EmailIsSent { get; set; }
    }
}
