/*
 * Carries a user id and a movie URL as a data contract that implements IAddableToUserElements.
 */
using System;
using System.Runtime.Serialization;
using Common.SharedObject;

namespace Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser
{
    [Serializable, DataContract]
    public class UserMoviePropaged : IAddableToUserElements
    {
        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string MovieUrl { get; set; }
    }
}
