/*
 * Groups subscription lists for users and for movies, each holding its own subscriber and
 * subscription ids.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Subscribtions
{
    [Serializable, DataContract]
    public class UserSubscribtions
    {
        public UserSubscribtions()
        {
            Users = new SubscribtionItems();
            Movies = new SubscribtionItems();
        }

        [DataMember]
        public SubscribtionItems Users { get; set; }

        [DataMember]
        public SubscribtionItems Movies { get; set; }
    }
}
