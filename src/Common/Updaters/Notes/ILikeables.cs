/*
 * Contract for elements holding a settable list of Like objects.
 */
using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface ILikeables
    {
        List<Like> Likes { get; set; }
    }
}
