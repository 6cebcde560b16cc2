/*
 * Copies a liked film item through the base copy constructor and adds an image string.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class FilmItemLikedWithImage : FilmItemLiked
    {
        public FilmItemLikedWithImage(FilmItemLiked parent) : base(parent)
        {
        }

        [DataMember]
        public string Image { get; set; }
    }
}
