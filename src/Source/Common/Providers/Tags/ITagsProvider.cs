using Common.SharedObject.Questions;
using System.Collections.Generic;

namespace Common.Providers.Tags
{
    public interface ITagsProvider
    {
        IEnumerable<QuestionOnTagMovies> GetTags(int start, int offset);

        IEnumerable<QuestionOnTagMovies> GetOtherTags(List<string> tags, int start, int offset);
    }
}
