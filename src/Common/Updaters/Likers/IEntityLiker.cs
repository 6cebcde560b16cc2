/*
 * Declares a serializable enumeration of likeable entity kinds and a contract whose Like and
 * Dislike each take a user identifier and an entity id.
 */
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Persons;

namespace Common.Updaters.Likers
{
    [DataContract]
    public enum EntityLikerType
    {
        [EnumMember]
        Movie,
        [EnumMember]
        Series,
        [EnumMember]
        Person,
        [EnumMember]
        News
    }

    public interface IEntityLiker
    {
        void Like(string identifier, string entityId);
        void Dislike(string identifier, string entityId);

    }
}
