/*
 * Contract checking a user with IsValid and exposing a message string through GetMessage.
 */
using Common.SharedObject.Conversations;

namespace Common.Core.Note.Builders {
    public interface IItemLikedEntitiesChecker {
        string GetMessage();
        bool IsValid(UserConversations user);
    }
}
