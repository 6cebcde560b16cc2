/*
 * Contract saving an IPrenounableItem and returning a response as a caller-chosen type T.
 */
namespace Evrifen.Bot.UI.Core.Prenouns.Memorizers
{
    public interface IPrenounMemorizer
    {
        void Save(IPrenounableItem item);
        T GetResponse<T>();
    }
}
