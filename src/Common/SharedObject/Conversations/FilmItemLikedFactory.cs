/*
 * Creates FilmItemLiked entries with a new Guid and the current time; each overload builds on the
 * simpler one, adding the type, then degree and pattern.
 */
using System;

namespace Common.SharedObject.Conversations
{
    public class FilmItemLikedFactory : IFilmItemLikedFactory
    {
        public FilmItemLiked Create()
        {
            return new FilmItemLiked { Id = Guid.NewGuid(), Date = DateTime.Now };
        }

        public FilmItemLiked Create(EvaluateElementType type)
        {
            var result = Create();
            result.Type = type;
            // Date is set again here, so it reflects a moment just after the one the base Create
            // stamped.
            result.Date = DateTime.Now;
            return result;
        }

        public FilmItemLiked Create(double degree, string pattern, EvaluateElementType type)
        {
            var result = Create(type);
            result.Degree = degree;
            result.Pattern = pattern;
            return result;
        }
    }
}
