/*
 * Document grouping a list of series strings under one classification type. It defaults to type
 * None with an empty list, and stored fields it does not know are ignored.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.Datas.CollectionFactories._Series
{
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class SeriesClassification : Data
    {
        public SeriesClassification()
        {
            Type = SeriesClassificationType.None;
            Series = new List<string>();
        }

        [DataMember]
        public SeriesClassificationType Type { get; set; }

        [DataMember]
        public List<string> Series { get; set; }
    }
}
