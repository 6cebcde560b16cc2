/*
 * Empty interface with no members, so implementing it requires no code.
 */
namespace Common.Core.Activities.BulkLoaders
{
    public interface IActivityEntityItem
    {
    }
}
