/*
 * Finds series classification documents in MongoDB, by id or by classification type, returning
 * null when none matches.
 */
using System;
using System.Linq;
using Common.Datas;
using Common.Datas.CollectionFactories;
using Common.Datas.CollectionFactories._Series;
using Common.SharedObject;
using MongoDB.Driver;
using System.Linq.Expressions;

namespace Common.Providers._Series
{
    public interface ISeriesClassificationProvider
    {
        SeriesClassification GetClassificationById(string id);

        SeriesClassification GetClassificationByType(SeriesClassificationType type);
    }

    public class SeriesClassificationProvider : ISeriesClassificationProvider
    {
        public SeriesClassification GetClassificationById(string id)
        {
            // The predicate is typed as an expression tree, as the inline lambda below also is, so
            // the driver can translate it into a query.
            Expression<Func<SeriesClassification, bool>> exp = (a) => a.Id == id;
            return MongoContext.Instance.SeriesClassification.GetCollectionQuery().FirstOrDefault(exp);
        }

        public SeriesClassification GetClassificationByType(SeriesClassificationType type)
        {
            // When several classifications share a type, whichever one the query yields first is
            // returned; no ordering is applied.
            return MongoContext.Instance.SeriesClassification.GetCollectionQuery().FirstOrDefault(a => a.Type == type);
        }
    }
}
