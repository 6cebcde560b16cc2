/*
 * Looks up comments on one commentable object, given at construction, either by comment id or by
 * commentator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public class LocalCommentProvider : ILocalCommentProvider
    {
        private readonly ICommentables _commentables;

        public LocalCommentProvider(ICommentables commentables)
        {
            // Rejecting a missing comment list here lets both lookups query Comments without null
            // checks.
            if (commentables.Comments == null)
                throw new ArgumentNullException("Comments");
            _commentables = commentables;
        }

        public LocalComment GetComment(Guid commentId)
        {
            // Returns null when no comment has this id.
            return _commentables.Comments.FirstOrDefault(a => a.Id == commentId);
        }

        public List<LocalComment> GetComments(string commentator)
        {
            // Returns an empty list, not null, when the commentator has written nothing.
            return _commentables.Comments.Where(a => a.Commentator == commentator).ToList();
        }
    }
}
