/*
 * Evaluated item copied from its parent by the base constructor, with the person whose role was
 * evaluated attached.
 */
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class RolEvaluatedItemResponse : EvaluatedItem
    {
        public RolEvaluatedItemResponse(EvaluatedItem parent) : base(parent)
        {
        }

        [DataMember]
        public PersonBase Person { get; set; }
    }
}
