/*
 * Contract returning a window of a user's tag questions about movies, chosen by start and offset.
 */
using Common.SharedObject.Questions;
using System.Collections.Generic;

namespace Common.Core.Users.Tags
{
	public interface IUserEntityTagsBuilder
    {
        List<UserQuestionOnTagMovies> GetTagsList(string userid, int start, int offset);
    }
}
