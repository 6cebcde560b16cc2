/*
 * Data contract types for a critic response: the critic's user, a principal and a second critic,
 * and a list of further critics, each pairing an evaluated item with a CriticItemType.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Critics.Models
{
    [DataContract]
    public class FullCriticResponse
    {
        /// <summary>
        /// DataContractSerializer does not run constructors when deserializing, so only newly built
        /// responses are sure to start with an empty Critics list.
        /// </summary>
        public FullCriticResponse()
        {
            Critics = new List<CriticItemResponse>();
        }

        [DataMember]
        public UserConversations CriticUser { get; set; }

        [DataMember]
        public CriticItemResponse PrincipalCritic { get; set; }

        [DataMember]
        public CriticItemResponse SecondCritic { get; set; }

        [DataMember]
        public List<CriticItemResponse> Critics { get; set; }
    }

    [DataContract]
    public class CriticItemResponse
    {
        [DataMember]
        public EvaluatedItem Critic { get; set; }

        [DataMember]
        public CriticItemType Type { get; set; }
    }
}
