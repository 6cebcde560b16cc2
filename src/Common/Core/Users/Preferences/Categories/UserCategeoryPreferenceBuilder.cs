/*
 * Sets how strongly a user likes a movie category by finding the entry by case-insensitive name or
 * creating one through IElementLikedEntityFactory, then stamping the degree and the time; it
 * changes the user only in memory and leaves saving to the caller.
 */
using System;
using Common.Containers;
using System.Linq;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Core.Users.Preferences.Categories
{
    public class UserCategeoryPreferenceBuilder : IUserPreferenceBuilder
    {
        private readonly IElementLikedEntityFactory _elementLikedEntityFactory;

        public UserCategeoryPreferenceBuilder()
        {
            _elementLikedEntityFactory = UnityContainerCommon.GetContainer().Resolve<IElementLikedEntityFactory>();
        }

        public void Build(UserConversations user, string categoryLabel, int degree)
        {
            if (user.CategoriesLikedForMovies == null)
                user.CategoriesLikedForMovies = new ElementLikedEntities();

            // Names are compared after ToLower, so "Drama" and "drama" update the same entry.
            var element =
                user.CategoriesLikedForMovies.Elements.FirstOrDefault(
                    a => a.Name.ToLower().Equals(categoryLabel.ToLower()));
            if (element == null)
            {
                element = _elementLikedEntityFactory.Create(categoryLabel);
                user.CategoriesLikedForMovies.Elements.Add(element);
            }

            // The degree replaces any earlier value rather than adding to it.
            element.Degree = degree;
            element.UpdatedDate = DateTime.Now;
        }
    }
}
