/*
 * Kind of sentence in a user news item: Movie, CinemaActor or Tag.
 */
namespace Common.ENews
{
	public enum UserNewsSentenceType
	{
		Movie,
		CinemaActor,
		Tag
	}
}
