/*
 * Implements IEntityLiker for persons, and both Like and Dislike throw NotSupportedException, so
 * persons cannot be liked or disliked through it.
 */
using System;

using Common.Updaters.Likers;

namespace Common.Updaters.Persons
{
    public class PersonLiker : IEntityLiker
    {
        public void Dislike(string identifier, string entityId)
        {
            throw new NotSupportedException();
        }

        public void Like(string identifier, string entityId)
        {
            throw new NotSupportedException();
        }
    }
}
