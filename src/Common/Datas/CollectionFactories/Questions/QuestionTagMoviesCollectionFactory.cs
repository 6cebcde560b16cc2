/*
 * Exposes the question-on-tag-movies collection with only the base query, listing and insert
 * members.
 */
using Common.SharedObject.Questions;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.Questions
{
    public class QuestionTagMoviesCollectionFactory : CollectionFactory<QuestionOnTagMovies>
    {
        public QuestionTagMoviesCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }
    }
}
