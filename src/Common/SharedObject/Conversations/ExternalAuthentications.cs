/*
 * Holds one external authentication slot per provider. Each slot is a plain property and can be
 * left null.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [Serializable, DataContract]
    public class ExternalAuthentications
    {
        [DataMember]
        public ExternalAuthentication FacebookAuthentication { get; set; }

        [DataMember]
        public ExternalAuthentication GoogleAuthentication { get; set; }

        [DataMember]
        public ExternalAuthentication OutlookAuthentication { get; set; }

        [DataMember]
        public ExternalAuthentication TwitterAuthentication { get; set; }
    }
}
