/*
 * Creates evaluated items stamped with the local time. Each overload fills its extra fields on top
 * of the next simpler one.
 */
using System;

namespace Common.SharedObject
{
	public class EvaluateItemFactory : IEvaluateItemFactory
	{
		public EvaluatedItem Create(Guid itemNoteId, double note, string noter, string comment)
		{
			// For example, with a comment: id and date are set first, then note and noter, then
			// the comment.
			var result = Create(itemNoteId, note, noter);
			result.Comment = comment;
			return result;
		}

		public EvaluatedItem Create(Guid itemNoteId, double note, string noter)
		{
			var result = Create(itemNoteId);
			result.Note = note;
			result.Noter = noter;
			return result;
		}

		public EvaluatedItem Create(Guid itemNoteId)
		{
			return new EvaluatedItem { Id = itemNoteId, Date = DateTime.Now };
		}
	}
}
