/*
 * Drives a form session: opening and closing it, checks for whether to open, is initialized, is
 * open or should close, a stored parent request, and a step reset that defaults to 0.
 */
namespace Common.SharedObject.Conversations
{
    public interface IFormSessionable
    {
        void OpenSession();

        void CloseSession();

        bool ToOpenSession();

        bool IsInitializeSession();

        bool SessionIsOpen();

        bool ToCloseSession();

        bool HasParentRequest();

        void SetParentRequest(string parentRequest);

        string GetParentRequest();

        void ResetStepSession(int step = 0);
    }
}
