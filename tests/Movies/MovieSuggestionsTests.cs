/*
 * Checks movie suggestions for a user whose liked categories and tags are set by Fan: which stored
 * movies are suggested and in what order, the card built for one suggested movie, and the
 * pertinence score behind the order. Movie stores a new movie through the updater after running
 * setup on it, and the overload with a category and tags covers the common case. Each category and
 * tag name carries a per-test key, so movies stored by other tests share none of them.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Pertinences;
using Common.Core.Users.Suggestions.Movies.Builders;
using Common.Datas;
using Common.Exceptions;
using Common.Factories;
using Common.SharedObject;
using Common.SharedObject.Award;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Common.Updaters.Movies;
using Unity;
using Xunit;

namespace Common.Tests.Movies
{
    public class MovieSuggestionsTests
    {
        private readonly IUnityContainer _container = UnityContainerCommon.GetContainer();
        private readonly string _key = TestData.Key();
        private readonly string _polar;
        private readonly string _heist;
        private readonly string _caper;
        private readonly string _gore;

        public MovieSuggestionsTests()
        {
            _polar = "Polar " + _key;
            _heist = "heist " + _key;
            _caper = "caper " + _key;
            _gore = "gore " + _key;
        }

        private Cinema Movie(Action<Cinema> setup)
        {
            var movie = TestData.NewMovie();
            setup(movie);
            _container.Resolve<IMovieUpdater>().Update(movie);
            return movie;
        }

        private Cinema Movie(string category, params string[] tags)
        {
            return Movie(a => { a.Categories.Add(new CategoryBase { Name = category }); a.Tags.AddRange(tags); });
        }

        /// <summary>
        /// The polar category at degree 4 and the heist tag at 3 are the strong tastes, caper at 1
        /// is a weak one and gore at -2 a negative one. The user is saved so the builders read
        /// these tastes from the store.
        /// </summary>
        private UserConversations Fan()
        {
            var user = TestData.NewUser();
            user.CategoriesLikedForMovies.Elements.Add(new ElementLiked { Name = _polar, Degree = 4 });
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = _heist, Degree = 3 });
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = _caper, Degree = 1 });
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = _gore, Degree = -2 });
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);
            return user;
        }

        [Fact]
        public void SuggestedMoviesAreTheLikedOnesMostPertinentFirstAndAreCompiledAgainWhenTastesChange()
        {
            var user = Fan();
            // Of the six movies only two are expected back. The others differ from the heist movie
            // by the gore tag, a release thirty days ahead, a null photo, or the AreadySeen status
            // set just below.
            var caper = Movie(_polar, _caper);
            // The upper-cased tag still counts as the liked heist tag.
            var heist = Movie(_polar, _heist.ToUpper());
            Movie(_polar, _heist, _gore);
            Movie(a => { a.Categories.Add(new CategoryBase { Name = _polar }); a.Tags.Add(_heist); a.ReleaseDate = DateTime.Today.AddDays(30); });
            Movie(a => { a.Categories.Add(new CategoryBase { Name = _polar }); a.Tags.Add(_heist); a.Photo = null; });
            var seen = Movie(_polar, _heist);
            _container.Resolve<IMovieLikedUpdater>(new ParameterOverride("user", user)).Update(ElementFilmType.AreadySeen.ToString(), seen);
            var builder = _container.Resolve<ISuggestedUserMoviesBuilder>();

            // Heist, with the higher tag degree, comes before caper. A first argument of 1 skips
            // one movie rather than a page of ten.
            Assert.Equal(new[] { heist.Name, caper.Name }, builder.GetMovies(user.Id, 0, 10).Select(a => a.Name));
            Assert.Equal(new[] { caper.Name }, builder.GetMovies(user.Id, 1, 10).Select(a => a.Name));
            // The compiled suggestions are also stored per user, in the same order.
            Assert.Equal(new[] { heist.Link, caper.Link }, MongoContext.Instance.MoviesToSuggestFactory.GetByUserId(user.Id).Items.Select(a => a.Link));

            // Tastes change: an older caper movie appears, heist is marked as seen and caper is
            // raised to degree 4. Setup compiles the suggestions again for the user before they
            // are read.
            var older = Movie(a => { a.Categories.Add(new CategoryBase { Name = _polar }); a.Tags.Add(_caper); a.ReleaseDate = DateTime.Today.AddDays(-30); });
            user = TestData.Reload(user);
            _container.Resolve<IMovieLikedUpdater>(new ParameterOverride("user", user)).Update(ElementFilmType.AreadySeen.ToString(), heist);
            user.TagsLikedForMovies.Elements.Single(a => a.Name == _caper).Degree = 4;
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);
            _container.Resolve<IMoviesToSuggestCompileSetupper>().Setup(user.Id);

            // The new list drops the seen heist movie and keeps the two caper movies. An unknown
            // user raises UserNotExistException.
            Assert.Equal(new[] { caper.Name, older.Name }, builder.GetMovies(user.Id, 0, 10).Select(a => a.Name));
            Assert.Throws<UserNotExistException>(() => builder.GetMovies("nobody@mail.example", 0, 10));
        }

        [Fact]
        public void SuggestionCardGivesTheUserTagsTheFavouriteActorsTheAwardsAndTheVods()
        {
            // loved appears in a role the user noted within a favourite movie, while other only
            // has a stored photo.
            var user = Fan();
            var loved = TestData.NewPerson("Lino Ventura");
            var other = TestData.NewPerson("Alain Delon");
            other.Photo = "delon.jpg";
            MongoContext.Instance.PersonFactory.Update(other);
            var favourite = TestData.NewMovie();
            var liked = _container.Resolve<IMovieLikedFactory>().Create(favourite);
            liked.Pattern = ElementFilmType.AlreadySeenAndMyFavorite.ToString();
            liked.Roles.Add(new RoleLiked { Person = new ActorBase { FullName = loved.FullName, Link = loved.Link }, Pattern = "great" });
            user.Movies.Elements.Add(liked);
            var movie = Movie(a =>
            {
                a.Categories.Add(new CategoryBase { Name = _polar });
                a.Tags.AddRange(new[] { _heist, "rain " + _key });
                a.Actors.Add(new Actor { FullName = other.FullName, Link = other.Link });
                a.Actors.Add(new Actor { FullName = loved.FullName, Link = loved.Link });
                a.Awards.AddRange(new[] { "Césars 1970", "Oscars 1970", "Lumières 1970", "Golden Globes 1970" }.Select(b => new AwardForFilm { Name = b }));
                a.Vods.Add(new Vod { Provider = "Netflix", Link = "https://vod.example/" + _key });
            });

            // The movie's category and tags that the user likes go to UserTags in that order, and
            // the rest go to OthersTags. The actor from the favourite movie comes first with that
            // movie listed, ahead of the movie's first-listed actor, whose photo is read from the
            // stored person.
            var card = _container.Resolve<ISuggestedUserMovieBuilder>().Build(user, movie);

            Assert.Equal(movie.Id, card.Id);
            Assert.Equal(new[] { _polar, _heist }, card.UserTags);
            Assert.Equal(new[] { "rain " + _key }, card.OthersTags);
            Assert.Equal(new[] { loved.Link, other.Link }, card.Actors.Select(a => a.Actor.Link));
            Assert.Equal(new[] { favourite.Link }, card.Actors[0].Movies.Select(a => a.MovieLink));
            Assert.Empty(card.Actors[1].Movies);
            Assert.Equal("delon.jpg", card.Actors[1].Actor.Photo);
            // Three of the four awards are kept, ordered Oscars, Golden Globes, Césars, each with
            // an image. The VOD gets the image of its provider.
            Assert.Equal(new[] { "Oscars 1970", "Golden Globes 1970", "Césars 1970" }, card.Awards.Select(a => a.Name));
            Assert.Equal("http://images.example/Awards/oscar.png", card.Awards[0].Image);
            Assert.Equal("http://images.example/Vods/netflix.png", card.Vods.Single().Image);
        }

        [Fact]
        public void PertinenceCountsTheLovedCategoriesAndTagsAndTheDeepTagsTimesTheirIterations()
        {
            var user = Fan();
            user.CategoriesLikedForMovies.Elements.Add(new ElementLiked { Name = "Drama " + _key, Degree = 3 });
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = "night " + _key, Degree = 4 });
            var movie = Movie(a =>
            {
                // The category is upper-cased and the deep tag labels are capitalised, so the
                // expected total of 400 needs matches that ignore case.
                a.Categories.Add(new CategoryBase { Name = _polar.ToUpper() });
                a.Categories.Add(new CategoryBase { Name = "Drama " + _key });
                a.Tags.AddRange(new[] { _heist, _caper, _gore });
                a.DeepTags.Add(new DeepTags { Label = "Night " + _key, CountIteration = 3 });
                a.DeepTags.Add(new DeepTags { Label = "Heist " + _key, CountIteration = 2 });
            });

            // two categories and one tag of degree 3 or 4, two deep tags iterated five times in all
            Assert.Equal(2 * 100 + 100 + 2 * 10 * 5, _container.Resolve<IPertinenceUserForMovie>().GetPertinence(user, movie));
        }
    }
}
