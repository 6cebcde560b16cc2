/*
 * Returns the parent's comment with the given comment's Id, first creating the Comments list if it
 * is null and appending a new comment when none matches.
 */
using System.Linq;
using Common.SharedObject;
using Common.Updaters.Notes;

namespace Common.Core.Users.Critics
{
    public class CommentAdderProvider:ICommentAdderProvider
    {
        public LocalComment GetComment(ICommentables parent,LocalComment comment)
        {
            var com = parent.Comments?.FirstOrDefault(a => a.Id == comment.Id);
            if (com == null)
            {
                if(parent.Comments == null)
                    parent.Comments = new System.Collections.Generic.List<LocalComment>();
                // Only the Id is copied from the passed comment; its other fields are not.
                com = new LocalComment() {Id = comment.Id};
                parent.Comments.Add(com);
            }
            return com;
        }
    }
}
