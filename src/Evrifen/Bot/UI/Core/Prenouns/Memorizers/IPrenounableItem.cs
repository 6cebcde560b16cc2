/*
 * Contract for items exposing a key and an identifier as strings.
 */
namespace Evrifen.Bot.UI.Core.Prenouns.Memorizers
{
    public interface IPrenounableItem
    {
        string GetKey();
        string GetId();
    }
}
