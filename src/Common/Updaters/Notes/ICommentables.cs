/*
 * Contract for elements holding a settable list of LocalComment comments.
 */
using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface ICommentables
    {
        List<LocalComment> Comments { get; set; }
    }
}
