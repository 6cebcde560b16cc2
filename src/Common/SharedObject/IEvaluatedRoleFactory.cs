/*
 * Creates a RoleEvaluateItem from a note id, a note, a noter and an actor id; a second overload
 * also takes a comment.
 */
using System;

namespace Common.SharedObject
{
    public interface IEvaluatedRoleFactory
    {
        RoleEvaluateItem Create(Guid itemNoteId, double note, string noter, string actorId);
        RoleEvaluateItem Create(Guid itemNoteId, double note, string noter, string actorId, string comment);
    }
}
