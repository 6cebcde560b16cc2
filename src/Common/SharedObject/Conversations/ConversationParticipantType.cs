/*
 * Names the kind of conversation participant, from a Facebook user or Skype to bots and a test
 * participant; members serialize by name.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum ConversationParticipantType
    {
        [EnumMember]
        FacebookUser,
        [EnumMember]
        CineBot,
        [EnumMember]
        MicrosoftEmulatorBot,
        [EnumMember]
        Skype,
        [EnumMember]
        Test
    }
}
