/*
 * Records one external login: its id, the provider, and when it was created.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [Serializable, DataContract]
    public class ExternalAuthentication
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public ExternalAuthProvider Provider { get; set; }

        [DataMember]
        public DateTime CreateDate { get; set; }
    }
}
