/*
 * Contract returning a window of tag questions about movies suggested for one user id.
 */
using Common.SharedObject.Questions;
using System.Collections.Generic;

namespace Common.Core.Users.Suggestions
{
    public interface IEntityTagsSuggestionBuilder
    {
        List<QuestionOnTagMovies> GetTagsList(string userid, int start, int offset);
    }
}
