/*
 * Names the external sign-in providers a user can be looked up by: Facebook, Google, Outlook and
 * Twitter.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum ExternalAuthProvider
    {
        [EnumMember]
        Facebook,
        [EnumMember]
        Google,
        [EnumMember]
        Outlook,
        [EnumMember]
        Twitter
    }
}
