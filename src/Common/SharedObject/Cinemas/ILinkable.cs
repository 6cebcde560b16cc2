/*
 * Supplies a link string through a single GetLink method.
 */
namespace Common.SharedObject.Cinemas
{
    public interface ILinkable
    {
        string GetLink();
    }
}
