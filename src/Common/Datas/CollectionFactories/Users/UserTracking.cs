/*
 * Per-user tracking document holding the times an invite-contacts prompt was shown and closed,
 * plus never-ask flags for three prompts. The constructor starts both date lists empty. Unknown
 * stored fields are ignored on reading.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.Datas.CollectionFactories.Users
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class UserTracking
    {
        public UserTracking()
        {
            InviteContactsDisplayedDates = new List<DateTime>();
            InviteContactsClosingDates = new List<DateTime>();
        }

        /// <summary>
        /// Stored as a BSON ObjectId, so a non-null value must be a valid ObjectId string.
        /// </summary>
        [DataMember]
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        public string Id { get; set; }

        /// <summary>
        /// Links the record to its user. UserTrackingCollectionFactory.GetUserById searches on this
        /// field, not on Id.
        /// </summary>
        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public List<DateTime> InviteContactsDisplayedDates { get; set; }

        [DataMember]
        public List<DateTime> InviteContactsClosingDates { get; set; }

        [DataMember]
        public bool InviteContactsNeverToAsk { get; set; }

        [DataMember]
        public bool CategoriesInvestNeverToAsk { get; set; }

        [DataMember]
        public bool TagsInvestNeverToAsk { get; set; }
    }
}
