/*
 * Contract applying a liker's like or unlike to an ILikeables element, chosen by the toLike flag.
 */
using Common.SharedObject;
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Notes
{
    public interface IElementLikeBuilder
    {
        void BuildLike(ILikeables element, string liker, bool toLike);
    }
}
