/*
 * Contract adding a LocalComment to an ICommentables element or removing one by comment Guid.
 */
using System;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface IElementCommentBuilder
    {
        void AddComment(ICommentables element, LocalComment localComment);
        void RemoveComment(ICommentables element, Guid commentId);
    }
}
