/*
 * Resolves an IUserPreferencesHandler for a PreferenceType and checks that category and tag
 * preferences land in separate lists of the stored user. It also checks that bad input is refused
 * with specific exception types.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Users.Preferences;
using Common.Core.Users.Preferences.Categories;
using Common.Exceptions;
using MongoDB.Bson;
using Unity;
using Xunit;

namespace Common.Tests.Users
{
    public class PreferencesTests
    {
        private static IUserPreferencesHandler Handler(PreferenceType type)
        {
            // ParameterOverride supplies the constructor argument named "type" at resolve time, so
            // one registration serves both Category and Tag.
            return UnityContainerCommon.GetContainer().Resolve<IUserPreferencesHandler>(new ParameterOverride("type", type));
        }

        [Fact]
        public void AddCategoryPreferenceThenChangeItsDegree()
        {
            var user = TestData.NewUser();

            Handler(PreferenceType.Category).AddCategory(user.Id, "Thriller", 2);
            // Differs from the first call only in letter case. One entry is expected, keeping the
            // first spelling "Thriller" with the new degree -1.
            Handler(PreferenceType.Category).AddCategory(user.Id, "thriller", -1);

            var stored = TestData.Reload(user);
            var category = Assert.Single(stored.CategoriesLikedForMovies.Elements);
            Assert.Equal("Thriller", category.Name);
            Assert.Equal(-1, category.Degree);
            Assert.Empty(stored.TagsLikedForMovies.Elements);
        }

        [Fact]
        public void AddTagPreference()
        {
            var user = TestData.NewUser();

            Handler(PreferenceType.Tag).AddCategory(user.Id, "heist", 3);

            var stored = TestData.Reload(user);
            var tag = Assert.Single(stored.TagsLikedForMovies.Elements);
            Assert.Equal(("heist", 3), (tag.Name, tag.Degree));
            // The stored tag must have been given a non-empty Guid id.
            Assert.NotEqual(Guid.Empty, tag.Id);
            Assert.Empty(stored.CategoriesLikedForMovies.Elements);
        }

        [Fact]
        public void PreferencesRefuseAZeroDegreeAndAMissingUser()
        {
            var user = TestData.NewUser();

            // Assert.Throws matches the exact type, so a zero degree must throw ArgumentException
            // itself, not its ArgumentNullException subclass. An empty name throws
            // ArgumentNullException and an unknown user id throws UserNotExistException.
            Assert.Throws<ArgumentException>(() => Handler(PreferenceType.Tag).AddCategory(user.Id, "heist", 0));
            Assert.Throws<ArgumentNullException>(() => Handler(PreferenceType.Tag).AddCategory(user.Id, "", 1));
            Assert.Throws<UserNotExistException>(() => Handler(PreferenceType.Tag).AddCategory(ObjectId.GenerateNewId().ToString(), "heist", 1));
        }
    }
}
