/*
 * Gives read-write access to a film's liked roles and its local critics.
 */
using System.Collections.Generic;

namespace Common.SharedObject.Conversations
{
    public interface IFilmNotable
    {
        List<RoleLiked> Roles { get; set; }

        FilmLikedEvaluatePack LocalCritics { get; set; }
    }
}
