/*
 * Marks an activity that exposes the Guid of a comment.
 */
using System;

namespace Common.Datas.CollectionFactories.Activities
{
	public interface IActivityComment
	{
        Guid CommentId { get; }
    }
}
