using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    public abstract class CommonEntity : Data
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Link { get; set; }

        public override string GetName()
        {
            return Name;
        }

        public virtual string GetImage()
        {
            return null;
        }
    }
}
