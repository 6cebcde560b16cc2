/*
 * Like activity on a category note, exposing the liker id and the category note Guid, both
 * read-only.
 */
using System;

namespace Common.Datas.CollectionFactories.Activities
{
	public interface ILikeCategoryNotable
	{
		string LikerId { get; }
		Guid CategoryNoteId { get; }
	}
}
