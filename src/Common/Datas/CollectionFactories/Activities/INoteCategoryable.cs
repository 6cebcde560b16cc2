/*
 * Marks an activity that exposes the Guid of a category note.
 */
using System;

namespace Common.Datas.CollectionFactories.Activities
{
	public interface INoteCategoryable
	{
		Guid CategoryNoteId { get; }
	}
}
