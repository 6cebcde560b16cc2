/*
 * Creates a Season with a freshly generated MongoDB ObjectId string as Id and the given URL as
 * Link.
 */
using MongoDB.Bson;

namespace Common.SharedObject.ESeries
{
    public class SeasonFactory : ISeasonFactory
    {
        public Season Create(string url)
        {
            return new Season
            {
                Id = ObjectId.GenerateNewId().ToString(),
                Link = url
            };
        }
    }
}
