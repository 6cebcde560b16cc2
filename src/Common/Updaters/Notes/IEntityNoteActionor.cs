/*
 * Contract for acting on a note: adding a description, liking, and adding, removing or liking
 * comments and replies, where toLike picks like or unlike and replies go through their parent
 * comment Guid.
 */
using System;
using Common.SharedObject;
using Common.SharedObject.Cinemas;


namespace Common.Updaters.Notes
{
    public interface IEntityNoteActionor
    {
        void AddDescription(string description);
        void Like(string liker, bool toLike);        
        void AddComment(LocalComment localComment);
        void RemoveComment(Guid commentId);        
        void LikeComment(Guid commentId, string liker, bool toLike);
        void AddCommentToComment(Guid commentId, LocalComment localComment);
        void RemoveCommentFromComment(Guid commentParentId, Guid commentId);

    }
}
