/*
 * Contract building a Like object from the liker's identifier.
 */
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface ILikeFactory
    {
        Like Create(string liker);
    }
}
