/*
 * Marks an activity that exposes the Guid of a role note, read-only here.
 */
using System;

namespace Common.Datas.CollectionFactories.Activities
{

	public interface INoteRolable
	{
		Guid RoleNote { get; }

	}
}
