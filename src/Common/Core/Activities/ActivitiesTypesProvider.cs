/*
 * Supplies fixed lists of activity types for movie comments: direct comments only, or also
 * comments on category and role notes and reactions to all three.
 */
using System.Collections.Generic;

using Common.Core.Activities.Models;

namespace Common.Core.Activities
{
	public static class ActivitiesTypesProvider
	{
		/// <summary>
		/// Each call builds a new list, so a caller may change it freely.
		/// </summary>
		public static List<ActivityModelType> GetMovieDirectCommentTypes()
		{
			return new List<ActivityModelType>
				{
					ActivityModelType.CommentOnMovie
				};
		}

		public static List<ActivityModelType> GetAllMovieCommentTypes()
		{
			return new List<ActivityModelType>
				{
					ActivityModelType.CommentOnCategoryNote,
					ActivityModelType.CommentOnMovie,
					ActivityModelType.CommentOnRoleNote,
					ActivityModelType.ReactionOnCommentCategoryNote,
					ActivityModelType.ReactionOnCommentMovie,
					ActivityModelType.ReactionOnCommentRoleNote
				};
		}
	}
}
