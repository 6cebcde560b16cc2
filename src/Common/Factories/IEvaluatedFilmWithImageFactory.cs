/*
 * Contract wrapping an EvaluatedItemFilm into an evaluated film with image.
 */
using Common.SharedObject;

namespace Common.Factories
{
	public interface IEvaluatedFilmWithImageFactory
	{
		EvaluatedFilmWithImage Create(EvaluatedItemFilm element);
	}
}
