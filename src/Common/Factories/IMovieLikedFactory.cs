/*
 * Contract creating a liked movie record from a Cinema movie.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Factories
{
    public interface IMovieLikedFactory
	{
		MovieLiked Create(Cinema movie);
	}
}
