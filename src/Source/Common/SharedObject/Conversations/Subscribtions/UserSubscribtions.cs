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
        }

        [DataMember]
        public SubscribtionItems Users { get; set; }
    }
}
