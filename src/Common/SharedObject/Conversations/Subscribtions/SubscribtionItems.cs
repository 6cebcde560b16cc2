/*
 * Two lists of string ids, one for subscribers and one for subscriptions, both empty after
 * construction.
 */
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

        [DataMember]
        public List<string> Subscribers { get; set; }

        [DataMember]
        public List<string> Subscriptions { get; set; }
    }
}
