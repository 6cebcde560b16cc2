/*
 * Pages through tag questions for movies stored in MongoDB, either all of them or excluding a
 * given set of tags.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Questions;
using Evrifen.Service.Utilities;

namespace Common.Providers.Tags
{
    public interface ITagsProvider
    {
        IEnumerable<QuestionOnTagMovies> GetTags(int start, int offset);

        IEnumerable<QuestionOnTagMovies> GetOtherTags(List<string> tags, int start, int offset);
    }

    public class TagsProvider : ITagsProvider
    {
        public IEnumerable<QuestionOnTagMovies> GetTags(int start, int offset)
        {
            // Skipping and taking are left to the factory's GetItems(start, offset).
            return Datas.MongoContext.Instance.QuestionTagMoviesCollectionFactory.GetItems(start, offset);
        }

        public IEnumerable<QuestionOnTagMovies> GetOtherTags(List<string> tags, int start, int offset)
        {
            // Both sides are lower-cased, so exclusion ignores case. Results are ordered by
            // Position before start and offset apply. A null tags list throws from Select.
            tags = tags.Select(a => a.ToLower()).ToList();
            return Datas.MongoContext.Instance.QuestionTagMoviesCollectionFactory.GetCollectionQuery().Where(a => !tags.Contains(a.Element.ToLower())).OrderBy(a => a.Position).Skip(start).Take(offset).ToList();
        }
    }
}
