/*
 * Holds suggested-movie items under an id, alongside the ToCompute and LockCompile members.
 */
using System.Collections.Generic;

namespace Common.SharedObject
{
    public interface IMoviesToSuggest
    {
        string Id { get; set; }

        bool ToCompute();
        void LockCompile();

        List<MoviesToSuggestItem> Items { get; set; }
    }

}
