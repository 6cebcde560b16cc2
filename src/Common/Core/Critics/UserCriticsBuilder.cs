/*
 * Creates or updates a user's critic on an item. A critic matched by id has its degree and comment
 * overwritten. Otherwise the factory resolved from the container makes a new critic, which is
 * appended, and the Critics list is created first if it is null. The affected critic is returned
 * in both cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;
using Unity;

namespace Common.Core.Critics
{
    public class UserCriticsBuilder : IUserCriticsBuilder
    {
        protected readonly IElementBaseLikedFactory ElementBaseLikedFactory;

        public UserCriticsBuilder()
        {
            ElementBaseLikedFactory = UnityContainerCommon.GetContainer().Resolve<IElementBaseLikedFactory>();
        }

        public ElementBaseLiked Build(IUserFilmCriticable item, string noter, Guid? elementId, double value, string comment)
        {
            var critic = item.Critics?.FirstOrDefault(a => a.Id == elementId);

            // A null elementId always leads to a new critic, even if an existing critic was
            // matched.
            if (critic == null || !elementId.HasValue)
            {
                critic = ElementBaseLikedFactory.Create(value, comment);
                if(item.Critics == null)
                    item.Critics = new List<ElementBaseLiked>();

                item.Critics.Add(critic);
            }
            else
            {
                critic.Degree = value;
                critic.Comment = comment;
            }

            
            return critic;
        }
    }
}
