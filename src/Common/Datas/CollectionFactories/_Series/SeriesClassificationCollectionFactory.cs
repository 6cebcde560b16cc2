/*
 * Exposes the series-classification collection and replaces a classification wholesale by its Id.
 */
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories._Series
{
    public class SeriesClassificationCollectionFactory : CollectionFactory<SeriesClassification>
    {
        public SeriesClassificationCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public void Update(SeriesClassification classification)
        {
            Collection.ReplaceOne(Builders<SeriesClassification>.Filter.Eq(a => a.Id, classification.Id), classification);
        }
    }
}
