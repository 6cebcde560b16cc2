/*
 * Builds role likes in layers. Create() sets a new Guid and the local time, the actor overload
 * adds a new ActorBase built from the actor, and the full overload then sets the degree and
 * pattern.
 */
using System;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
    public class RoleLikedFactory : IRoleLikedFactory
    {
        public RoleLiked Create()
        {
            return new RoleLiked { Id = Guid.NewGuid(), Date = DateTime.Now };
        }

        public RoleLiked Create(ActorBase actor)
        {
            // A null actor throws before any role is made, and the three-argument overload
            // inherits this check.
            if (actor == null)
                throw new ArgumentNullException("actor");

            var result = Create();
            result.Person = new ActorBase(actor);
            return result;
        }

        public RoleLiked Create(double degree, string pattern, ActorBase actor)
        {
            var result = Create(actor);
            result.Degree = degree;
            result.Pattern = pattern;
            return result;
        }
    }
}
