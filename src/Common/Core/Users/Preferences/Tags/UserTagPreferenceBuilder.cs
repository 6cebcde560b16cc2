/*
 * Same flow as the category builder but on TagsLikedForMovies: find a tag entry by
 * case-insensitive name, create it through the factory if missing, then overwrite its degree and
 * stamp the local time.
 */
using System;
using Common.Containers;
using System.Linq;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Core.Users.Preferences.Tags
{
    public class UserTagPreferenceBuilder : IUserPreferenceBuilder
    {
        private readonly IElementLikedEntityFactory _elementLikedEntityFactory;

        public UserTagPreferenceBuilder()
        {
            _elementLikedEntityFactory = UnityContainerCommon.GetContainer().Resolve<IElementLikedEntityFactory>();
        }

        public void Build(UserConversations user, string tagLabel, int degree)
        {
            if (user.TagsLikedForMovies == null)
                user.TagsLikedForMovies = new ElementLikedEntities();

            var element =
                user.TagsLikedForMovies.Elements.FirstOrDefault(a => a.Name.ToLower().Equals(tagLabel.ToLower()));
            if (element == null)
            {
                element = _elementLikedEntityFactory.Create(tagLabel);
                user.TagsLikedForMovies.Elements.Add(element);
            }

            // Nothing is saved here; UserPreferencesHandler calls UpdateUser after Build returns.
            element.Degree = degree;
            element.UpdatedDate = DateTime.Now;
        }
    }
}
