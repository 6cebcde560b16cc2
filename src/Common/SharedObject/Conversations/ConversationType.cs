/*
 * Message is the only conversation type, and it serializes by name.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum ConversationType
    {
        [EnumMember]
        Message
    }
}
