/*
 * Looks up a critic by Id in the criticable's Critics and, when none matches, creates an
 * ElementBaseLiked holding just that Id and adds it to a list created on demand, so repeated calls
 * with one Id return the same instance.
 */
using System;
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;
using System.Collections.Generic;
using System.Linq;

namespace Common.Core.Users.Critics
{
    public class CriticAdderProvider:ICriticAdderProvider
    {
        public ElementBaseLiked GetCritic(IUserFilmCriticable criticable, Guid criticId)
        {
            var critic = criticable.Critics?.FirstOrDefault(a => a.Id == criticId);
            if (critic == null)
            {
                critic = new ElementBaseLiked {Id = criticId};
                if (criticable.Critics == null)
                    criticable.Critics = new List<ElementBaseLiked>();
                criticable.Critics.Add(critic);
            }
            return critic;
        }
    }
}
