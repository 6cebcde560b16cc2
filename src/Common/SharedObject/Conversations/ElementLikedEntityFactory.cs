/*
 * Builds ElementLiked records, each stamped with a fresh Guid and the current local time. The
 * three overloads differ only in which of degree, image and pattern they fill; the rest keep their
 * defaults.
 */
using System;

namespace Common.SharedObject.Conversations
{
    public class ElementLikedEntityFactory : IElementLikedEntityFactory
    {
        public ElementLiked Create(string name, int degree, string image, string pattern)
        {
            return new ElementLiked { Id = Guid.NewGuid(), Date = DateTime.Now, Name = name, Degree = degree, Image = image, Pattern = pattern };
        }

        public ElementLiked Create(string name, int degree)
        {
            return new ElementLiked { Id = Guid.NewGuid(), Date = DateTime.Now, Name = name, Degree = degree };
        }

        public ElementLiked Create(string name)
        {
            return new ElementLiked { Id = Guid.NewGuid(), Date = DateTime.Now, Name = name };
        }
    }
}
