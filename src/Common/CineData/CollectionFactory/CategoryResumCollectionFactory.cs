/*
 * Wraps the category summary collection of a Mongo database through the shared collection factory
 * base and adds a count of its documents.
 */
using Common.Datas.CollectionFactories;
using Common.SharedObject.Category;
using MongoDB.Bson;
using MongoDB.Driver;
using System.Linq;

namespace Common.CineData.CollectionFactory
{
    public class CategoryResumCollectionFactory : Datas.CollectionFactories.CollectionFactory<CategoryResum>
    {
        public CategoryResumCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName) { }

        public long GetCategoriesCount()
        {
            // Reads every document into a list before counting, so the whole collection is loaded
            // into memory rather than counted on the server.
            return this.GetCollectionQuery().ToList().Count;
        }
    }
}
