/*
 * A persistence step paired with a readiness check, IsReady, alongside Persist.
 */
namespace Common.Persisters
{
    public interface IPersister
    {
        bool IsReady();
        void Persist();
    }
}
