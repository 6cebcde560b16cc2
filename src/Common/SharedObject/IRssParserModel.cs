/*
 * Exposes a validation check and a link for a parsed RSS item.
 */
namespace Common.SharedObject
{
    public interface IRssParserModel
    {
        bool IsValidated();
        string GetLink();
    }
}
