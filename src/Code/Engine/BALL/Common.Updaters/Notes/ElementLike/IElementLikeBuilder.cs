using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Users;

namespace Common.Updaters.Notes
{
    public interface IElementLikeBuilder
    {
        void BuildLike(ILikeables element, string liker, bool toLike);
    }
}
