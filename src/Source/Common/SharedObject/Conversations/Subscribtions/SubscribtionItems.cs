using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Subscribtions
{
    [Serializable, DataContract]
    public class SubscribtionItems
    {
        public SubscribtionItems()
        {
            Subscribers = new List<string>();
            Subscriptions = new List<string>();
        }

        /// <summary>
        /// Ids of those who follow the owner.
        /// </summary>
        [DataMember]
        public List<string> Subscribers { get; set; }

        /// <summary>
        /// Ids of those the owner follows.
        /// </summary>
        [DataMember]
        public List<string> Subscriptions { get; set; }
    }
}
