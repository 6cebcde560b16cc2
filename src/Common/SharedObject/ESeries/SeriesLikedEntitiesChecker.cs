/*
 * Validates that a user's Series collection and its elements are present before notes are built,
 * keeping a message for the first failed check.
 */
using System.Linq;
using Common.SharedObject.Conversations;

namespace Common.SharedObject.ESeries
{
    public class SeriesLikedEntitiesChecker : Core.Note.Builders.IItemLikedEntitiesChecker
    {
        /// <summary>
        /// Only a failing IsValid call sets this, so after a passing call it still holds any
        /// earlier failure message.
        /// </summary>
        private string _message;

        public string GetMessage()
        {
            return _message;
        }

        public bool IsValid(UserConversations user)
        {
            if (user.Series == null)
            {
                _message = $"{nameof(user.Series)} for user {user.Id} is null";
                return false;
            }

            if (user.Series.Elements == null)
            {
                _message = $"{nameof(user.Series.Elements)} for user {user.Id} is null";
                return false;
            }

            // A single null element fails the whole check.
            if (user.Series.Elements.Any(a => a == null))
            {
                _message = $"{nameof(user.Series.Elements)} has some element to null";
                return false;
            }

            return true;
        }
    }
}
