/*
 * Empty interface with no members, so implementing it requires no code.
 */
namespace Common.Core.Extractors
{
    public interface IEntityExtractable
    {
    }
}
