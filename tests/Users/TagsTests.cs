/*
 * Covers tags in user preferences. It splits a movie's categories and tags into user tags and the
 * rest, pages tag questions, marks the tags a user rated, and suggests unanswered tags. It also
 * validates a user's tags and formats tag sample movies. Questions are saved with a shared key
 * suffix and tick-based positions, so each test can find its own entries in the shared collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Users.Suggestions;
using Common.Core.Users.Suggestions.Movies.Builders;
using Common.Core.Users.Tags;
using Common.Datas;
using Common.Exceptions;
using Common.Providers.Tags;
using Common.Resources;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Questions;
using MongoDB.Bson;
using Unity;
using Xunit;

namespace Common.Tests.Users
{
    public class TagsTests
    {
        /// <summary>
        /// Resolves anew from the shared container on each call.
        /// </summary>
        private static T Resolve<T>()
        {
            return UnityContainerCommon.GetContainer().Resolve<T>();
        }

        /// <summary>
        /// Creates a stored user and saves the given pairs as tag likes, so ("heist", 5) becomes an
        /// ElementLiked named heist with Degree 5.
        /// </summary>
        private static UserConversations NewUserLiking(params (string Name, int Degree)[] tags)
        {
            var user = TestData.NewUser();
            user.TagsLikedForMovies.Elements.AddRange(tags.Select(a => new ElementLiked { Name = a.Name, Degree = a.Degree }));
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);
            return user;
        }

        private static List<QuestionOnTagMovies> NewTagQuestions(params string[] elements)
        {
            var key = TestData.Key();
            // Element is name plus key, such as "first-<key>". Position is the current UTC ticks
            // plus the index, so questions from one call increase in order. Each gets one sample
            // movie without a photo.
            var questions = elements.Select((a, i) => new QuestionOnTagMovies
            {
                Element = $"{a}-{key}",
                Position = DateTime.UtcNow.Ticks + i,
                Samples = new List<Cinema> { new Cinema { Name = "Sample", Link = $"/movies/{a}-{key}" } }
            }).ToList();
            questions.ForEach(MongoContext.Instance.QuestionTagMoviesCollectionFactory.Add);
            return questions;
        }

        [Fact]
        public void UserTagsAreTheUsersFourBestLikedTagsTheMovieHasAndOtherTagsTheRest()
        {
            // On the movie the user rates heist 5, spy 3, crime 2, space 1 and noir -1; war 4 is
            // not on the movie. The Drama category is added in memory only, after the user was
            // saved.
            var user = NewUserLiking(("heist", 5), ("noir", -1), ("space", 1), ("war", 4), ("spy", 3), ("crime", 2));
            user.CategoriesLikedForMovies.Elements.Add(new ElementLiked { Name = "Drama", Degree = 6 });
            var movie = new Cinema { Categories = new List<CategoryBase> { new CategoryBase { Name = "Drama" } }, Tags = new List<string> { "space", "noir", "heist", "crime", "spy" } };

            var userTags = Resolve<IUserTagsBuilder>().GetUserTags(user, movie);
            var otherTags = Resolve<INoUserTagsBuilder>().GetUserTags(userTags, movie);

            // User tags are expected to be the matching category Drama, then heist and spy by
            // degree. The rest keeps the movie's own order: space, noir, crime.
            Assert.Equal(new[] { "Drama", "heist", "spy" }, userTags);
            Assert.Equal(new[] { "space", "noir", "crime" }, otherTags);
        }

        [Fact]
        public void TagsProviderPagesTheQuestionsAndLeavesTheGivenTagsOut()
        {
            var questions = NewTagQuestions("first", "second", "third");

            var all = Resolve<ITagsProvider>().GetTags(0, 100000).Select(a => a.Element).ToList();
            // The excluded tag is passed upper-cased and must still be left out, so the match has
            // to ignore case.
            var others = Resolve<ITagsProvider>().GetOtherTags(new List<string> { questions[1].Element.ToUpper() }, 0, 100000).Select(a => a.Element).ToList();

            Assert.Contains(questions[1].Element, all);
            Assert.DoesNotContain(questions[1].Element, others);
            // The first IndexOf check also proves "first" is present; it must come before "third",
            // which was saved with a higher Position.
            Assert.True(others.IndexOf(questions[0].Element) >= 0 && others.IndexOf(questions[0].Element) < others.IndexOf(questions[2].Element));
        }

        [Fact]
        public void OtherTagsLeaveOutAGivenTagStoredWithCapitals()
        {
            // "Paris" is stored with a capital and passed exactly as stored.
            var questions = NewTagQuestions("Paris", "road movie");

            var others = Resolve<ITagsProvider>().GetOtherTags(new List<string> { questions[0].Element }, 0, 100000).Select(a => a.Element).ToList();

            Assert.DoesNotContain(questions[0].Element, others);
            Assert.Contains(questions[1].Element, others);
        }

        [Fact]
        public void UserEntityTagsMarkTheTagsTheUserGaveADegree()
        {
            var questions = NewTagQuestions("liked", "unknown");
            // The user rates the first tag upper-cased with degree 2. The stored question must
            // still come back Selected with Degree 2.0, and the unrated one unselected with 0.0.
            var user = NewUserLiking((questions[0].Element.ToUpper(), 2));

            var tags = Resolve<IUserEntityTagsBuilder>().GetTagsList(user.Id, 0, 100000);

            var liked = tags.Single(a => a.Element == questions[0].Element);
            var unknown = tags.Single(a => a.Element == questions[1].Element);
            Assert.Equal((true, 2.0), (liked.Selected, liked.Degree));
            Assert.Equal((false, 0.0), (unknown.Selected, unknown.Degree));
            // The sample movie has no photo, so it must get the empty-poster image.
            Assert.Equal(ImagesResources.MoviePosterEmpty, liked.Samples.Single().Photo);
            Assert.Throws<UserNotExistException>(() => Resolve<IUserEntityTagsBuilder>().GetTagsList(ObjectId.GenerateNewId().ToString(), 0, 10));
        }

        [Fact]
        public void TagsSuggestionLeavesOutTheTagsTheUserAnswered()
        {
            var questions = NewTagQuestions("answered", "open");
            // A negative degree still counts as answered, so this tag is left out of the
            // suggestions.
            var user = NewUserLiking((questions[0].Element, -2));

            var tags = Resolve<IEntityTagsSuggestionBuilder>().GetTagsList(user.Id, 0, 100000).Select(a => a.Element).ToList();

            Assert.Contains(questions[1].Element, tags);
            Assert.DoesNotContain(questions[0].Element, tags);
        }

        [Fact]
        public void UserTagsAreValidOnceTheUserLikesATag()
        {
            var validator = Resolve<IUserTagsValidator>();

            // A user with one positive degree passes, one with only a negative degree fails, and
            // null throws ArgumentNullException.
            Assert.True(validator.Validate(NewUserLiking(("heist", -1), ("noir", 1))));
            Assert.False(validator.Validate(NewUserLiking(("heist", -1))));
            Assert.Throws<ArgumentNullException>(() => validator.Validate(null));
        }

        [Fact]
        public void TagSamplesKeepEachLinkedMovieOnceWithAPoster()
        {
            // Two entries share /movies/one, one has no link and one is null. Expected are "One"
            // and "Two": the first of each link is kept, entries without a link and nulls are
            // dropped, a missing photo becomes the empty poster, and Synopsis is not carried over.
            var samples = new List<Cinema>
            {
                new Cinema { Id = "1", Name = "One", Link = "/movies/one", Photo = "one.jpg", Synopsis = "long" },
                new Cinema { Id = "2", Name = "One again", Link = "/movies/one" },
                new Cinema { Name = "No link" },
                null,
                new Cinema { Id = "3", Name = "Two", Link = "/movies/two" }
            };

            var list = Resolve<ITagSamplesFormator>().GetList(samples);

            Assert.Equal(new[] { "One", "Two" }, list.Select(a => a.Name));
            Assert.Equal(new[] { "one.jpg", ImagesResources.MoviePosterEmpty }, list.Select(a => a.Photo));
            Assert.Null(list[0].Synopsis);
        }
    }
}
