/*
 * Exposes a single boolean check, ToRePushAsk.
 */
namespace Common.SharedObject.Conversations
{
    public interface IRelaunchableElement
    {
        bool ToRePushAsk();
    }
}
