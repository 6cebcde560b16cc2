/*
 * Contract returning a LocalComment for a comment placed under an ICommentables parent.
 */
using Common.SharedObject;
using Common.Updaters.Notes;

namespace Common.Core.Users.Critics
{
    public interface ICommentAdderProvider {
        LocalComment GetComment(ICommentables parent, LocalComment comment);
    }
}
