/*
 * Names the conversation provider. None comes last rather than at 0, so a default value means
 * Facebook.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum ProviderConversationType
    {
        [EnumMember]
        Facebook,
        [EnumMember]
        Skype,
        [EnumMember]
        MicrosoftEmulator,
        [EnumMember]
        Test,
        [EnumMember]
        None
    }
}
