/*
 * Stores one suggestion document per user. Lookup goes by UserId and returns null when there is
 * none, while Update replaces the document matching its own Id.
 */
using System.Linq;
using Common.SharedObject;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.Users
{
    public class MoviesToSuggestCollectionFactory : CollectionFactory<MoviesToSuggest>
    {
        public MoviesToSuggestCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public MoviesToSuggest GetByUserId(string userId)
        {
            // If several documents share a UserId, the one the server returns first is used.
            return GetCollectionQuery().FirstOrDefault(a => a.UserId == userId);
        }

        public void Update(MoviesToSuggest moviesToSuggest)
        {
            Collection.ReplaceOne(Builders<MoviesToSuggest>.Filter.Eq(a => a.Id, moviesToSuggest.Id), moviesToSuggest);
        }
    }
}
