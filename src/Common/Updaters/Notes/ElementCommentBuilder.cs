/*
 * Attaches and detaches LocalComment entries on any ICommentables object, creating the comment
 * list on first add and removing entries by Id.
 */
using System;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public class ElementCommentBuilder : IElementCommentBuilder
    {
        public void AddComment(ICommentables element, LocalComment localComment)
        {
            if (element == null) throw new ArgumentNullException("element");
            if (localComment == null) throw new ArgumentNullException("localComment");
            // Adding creates a missing list, but removal below throws when the list is null.
            if (element.Comments == null)
                element.Comments = new System.Collections.Generic.List<LocalComment>();

            element.Comments.Add(localComment);
        }

        public void RemoveComment(ICommentables element, Guid commentId)
        {
            if (element == null) throw new ArgumentNullException("element");
            if (element.Comments == null) throw new ArgumentNullException("Comments");

            // Removes every comment with that Id; an unknown id leaves the list unchanged.
            element.Comments.RemoveAll(a => a.Id == commentId);
        }
    }
}
