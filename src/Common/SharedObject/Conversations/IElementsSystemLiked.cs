/*
 * Queries system-liked elements by degree. HasElements called with no degree passes null, and
 * GetElements accepts optional tags to remove.
 */
using System.Collections.Generic;

namespace Common.SharedObject.Conversations
{
    public interface IElementsSystemLiked
    {
        bool HasElements(int? degree = null);

        List<string> GetElements(int degree, List<string> tagsToRemoves = null);

        List<string> GetElements(List<int> degrees);

    }
}
