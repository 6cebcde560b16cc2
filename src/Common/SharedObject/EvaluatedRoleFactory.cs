/*
 * Creates role evaluations stamped with the local time, holding the note, the noter and the actor
 * id; the longer overload also adds a comment.
 */
using System;

namespace Common.SharedObject
{
	public class EvaluatedRoleFactory : IEvaluatedRoleFactory
	{
		public RoleEvaluateItem Create(Guid itemNoteId, double note, string noter, string actorId)
		{
			return new RoleEvaluateItem
			{
				Id = itemNoteId,
				Date = DateTime.Now,
				Note = note,
				Noter = noter,
				ActorId = actorId
			};
		}

		public RoleEvaluateItem Create(Guid itemNoteId, double note, string noter, string actorId, string comment)
		{
			var result = Create(itemNoteId, note, noter, actorId);
			result.Comment = comment;
			return result;
		}
	}
}
