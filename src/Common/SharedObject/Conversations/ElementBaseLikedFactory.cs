/*
 * Creates a liked element with a new Guid and the current local time, storing the note as Degree
 * and keeping the comment.
 */
using System;

namespace Common.SharedObject.Conversations
{
    public class ElementBaseLikedFactory : IElementBaseLikedFactory
    {
        public ElementBaseLiked Create(double note, string comment)
        {
            return new ElementBaseLiked { Id = Guid.NewGuid(), Date = DateTime.Now, Degree = note, Comment = comment };
        }
    }
}
