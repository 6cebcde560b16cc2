/*
 * Creates an empty MovieLiked with a fresh Guid and the current local time.
 */
using System;

namespace Common.SharedObject.Conversations
{
    public class MovieLikedEntityFactory : IMovieLikedEntityFactory
    {
        public MovieLiked Create()
        {
            return new MovieLiked { Id = Guid.NewGuid(), Date = DateTime.Now };
        }
    }
}
