/*
 * Contract wrapping a FilmItemLiked into a liked film item with image.
 */
using Common.SharedObject.Conversations;

namespace Common.Factories
{
	public interface IItemLikedWithImageFactory {
        FilmItemLikedWithImage Create(FilmItemLiked model);
    }
}
