/*
 * Empty marker interface: it adds no members, so it only tags the types that implement it.
 */
namespace Common.SharedObject
{
    public interface IAddableToUserElements
    {
    }
}
