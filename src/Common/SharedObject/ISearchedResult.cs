/*
 * Adds name, link and image getters to an extractable search result.
 */
using Common.Core.Extractors;

namespace Common.SharedObject
{
    public interface ISearchedResult: IEntityExtractable
    {
        string GetName();
        string GetLink();
        string GetImage();
    }
}
