/*
 * Contract returning a liked movie record, with two overloads: one from a Cinema object, one from
 * a movie id.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Factories
{

	public interface IMovieLikedAdderProvider
	{
		MovieLiked GetMovie(Cinema movie);
		MovieLiked GetMovie(string id);
	}
}
