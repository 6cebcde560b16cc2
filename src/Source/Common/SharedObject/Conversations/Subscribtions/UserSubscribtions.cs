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

        /// <summary>
        /// Ids of the movies the owner follows, in <see cref="SubscribtionItems.Subscriptions"/>.
        /// </summary>
        [DataMember]
        public SubscribtionItems Movies { get; set; }
    }
}
