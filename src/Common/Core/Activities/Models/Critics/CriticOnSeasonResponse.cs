/*
 * Serializable activity payload for a critic written on a season. It carries the critic, the
 * season and its series, the photos and the critic's author.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Models.Critics
{
    [DataContract]
    public class CriticOnSeasonResponse : ActivityResponse
    {
        public CriticOnSeasonResponse(ActivityResponse parent)
            : base(parent)
        {
            // Assigned after the base constructor, so this value overrides any set there.
            Type = ActivityModelType.CriticOnSeason;
        }

        [DataMember]
        public EvaluatedItem Critic { get; set; }

        [DataMember]
        public Series Series { get; set; }
        [DataMember]
        public Season Season { get; set; }

        /// <summary>
        /// Stays null unless a caller assigns a list.
        /// </summary>
        [DataMember]
        public List<Photo> Photos { get; set; }

        [DataMember]
        public UserConversations CriticUser { get; set; }
    }
}
