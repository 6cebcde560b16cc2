/*
 * Finds an ElementBaseLiked by movie url and element id.
 */
using System;

namespace Common.SharedObject.Conversations
{
    public interface IItemLikedFinder
    {
        ElementBaseLiked Find(string movieUrl, Guid elementId);
    }
}
