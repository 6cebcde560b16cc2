/*
 * Builds a new LocalComment after checking that both the commentator and the text are present,
 * stamping it with a fresh Guid and the current time.
 */
using System;

using Common.SharedObject;

using Evrifen.Service.Utilities;

namespace Common.Updaters.Notes
{
    public class CommentFactory : ICommentFactory
    {
        public LocalComment CreateComment(string commentator, string comment)
        {
            if (Utility.IsNullOrEmpty(commentator))
            {
                throw new ArgumentNullException("commentator");
            }

            if (Utility.IsNullOrEmpty(comment))
            {
                throw new ArgumentNullException("comment");
            }

            // Date uses DateTime.Now, the local clock, not UTC.
            return new LocalComment { Id = Guid.NewGuid(), Comment = comment, Commentator = commentator, Date = DateTime.Now };
        }
    }
}
