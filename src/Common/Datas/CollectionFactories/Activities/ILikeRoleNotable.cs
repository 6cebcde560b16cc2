/*
 * Like activity on a role note; unlike the category variant, both properties have setters.
 */
using System;

namespace Common.Datas.CollectionFactories.Activities
{

	public interface ILikeRoleNotable
	{
		string LikerId { get; set; }
		Guid RoleNote { get; set; }

	}
}
