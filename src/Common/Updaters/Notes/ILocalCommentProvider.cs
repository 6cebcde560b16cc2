/*
 * Contract retrieving one LocalComment by Guid, or the comments of a given commentator.
 */
using System;
using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface ILocalCommentProvider
    {
        LocalComment GetComment(Guid commentId);
        List<LocalComment> GetComments(string commentator);
    }
}
