/*
 * Adds or removes a liker's like on any ILikeables object, creating the like list if needed and
 * keeping at most one like per liker through this path; new likes come from an ILikeFactory
 * resolved from the shared Unity container in the constructor.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.SharedObject;
using Unity;

namespace Common.Updaters.Notes
{
    public class ElementLikeBuilder : IElementLikeBuilder
    {
        private readonly ILikeFactory _likeFactory;

        public ElementLikeBuilder()
        {
            _likeFactory = UnityContainerCommon.GetContainer().Resolve<ILikeFactory>();
        }

        public void BuildLike(ILikeables element, string liker, bool toLike)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            if (element.Likes == null)
                element.Likes = new System.Collections.Generic.List<Like>();

            // Liking when the liker already has a like skips both branches, so "ann" liking twice
            // still leaves one entry.
            if (toLike && element.Likes.All(a => a.Liker != liker))
            {
                element.Likes.Add(_likeFactory.Create(liker));
                return;
            }
            if (toLike == false)
            {
                // Unliking removes every like by that liker and does nothing if there is none.
                element.Likes.RemoveAll(a => a.Liker == liker);
            }
        }

    }
}
