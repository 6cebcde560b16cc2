/*
 * Declares two contracts for holding critics: one as a list of EvaluatedItem entries, the other as
 * ElementBaseLiked entries for users.
 */
using System.Collections.Generic;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public interface IFilmCriticable
    {
        List<EvaluatedItem> Critics { get; set; }
    }
    public interface IUserFilmCriticable
    {
        List<ElementBaseLiked> Critics { get; set; }
    }
}
