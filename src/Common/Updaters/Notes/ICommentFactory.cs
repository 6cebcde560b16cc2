/*
 * Contract building a LocalComment from a commentator identifier and comment text.
 */
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface ICommentFactory
    {
        LocalComment CreateComment(string commentator, string comment);
    }
}
