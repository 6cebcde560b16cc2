/*
 * Checks a user's own movie list: the shelves read through IUserMoviesProvider, status changes
 * made through IMovieLikedUpdater, reminders, and likes and comments on a movie. Each change is
 * checked on the stored movie, on the user's copy found by UserMovie, and in the activity records
 * read by StoredActivities. Those records are expected to appear with each action and to go when
 * it is undone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Activities.Models;
using Common.Core.Users.Reminders;
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;
using Common.Exceptions;
using Common.Factories;
using Common.Providers.Movies;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Comments;
using Common.Updaters.Likers;
using Common.Updaters.Movies;
using Unity;
using Xunit;

namespace Common.Tests.Movies
{
    public class UserMoviesTests
    {
        private readonly IUnityContainer _container = UnityContainerCommon.GetContainer();

        private static ActivityModelType[] StoredActivities(UserConversations user)
        {
            // ToList loads the user's activity documents before they are projected to their types,
            // in the order the query returns them.
            return MongoContext.Instance.Activities.GetCollectionQuery().Where(a => a.UserId == user.Id).ToList().Select(a => a.Type).ToArray();
        }

        private static MovieLiked UserMovie(UserConversations user, Cinema movie)
        {
            // Single needs exactly one copy of the movie in the reloaded user's list.
            return TestData.Reload(user).Movies.Elements.Single(a => a.GetLink() == movie.Link);
        }

        [Fact]
        public void ShelvesGiveTheFavouriteToWatchNotedLikedAndCommentedMovies()
        {
            var user = TestData.NewUser();
            // Six movies, each given one trait that places it on one shelf: favourite status,
            // must-see, must-see in the theater, a critic, a like by the user, or a comment.
            var movies = Enumerable.Range(0, 6).Select(a => TestData.NewMovie()).ToList();
            var factory = _container.Resolve<IMovieLikedFactory>();
            var liked = movies.Select(a => factory.Create(a)).ToList();
            liked[0].StatusHistoricalItems.Add(new FilmLikedStatusHistoricalItem(ElementFilmType.AlreadySeenAndMyFavorite.ToString()));
            liked[1].StatusHistoricalItems.Add(new FilmLikedStatusHistoricalItem(ElementFilmType.MustToSee.ToString()));
            liked[2].StatusHistoricalItems.Add(new FilmLikedStatusHistoricalItem(ElementFilmType.MustToSeeInTheater.ToString()));
            liked[3].LocalCritics.Elements.Add(new FilmItemLiked { Id = Guid.NewGuid(), Degree = 4, Type = EvaluateElementType.General });
            liked[4].Likes.Add(new Like { Liker = user.Id });
            liked[5].Comments.Add(new LocalComment { Id = Guid.NewGuid(), Commentator = user.Id, Comment = "Great" });
            // The copies are stored by saving the whole user.
            user.Movies.Elements.AddRange(liked);
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);

            var provider = _container.Resolve<IUserMoviesProvider>();
            string[] Links(IEnumerable<Tuple<string, MovieLiked, Cinema>> shelf) => shelf.Select(a => a.Item3.Link).ToArray();

            Assert.Equal(new[] { movies[0].Link }, Links(provider.GetFavoritesMovies(user.Id, 0, 10)));
            // The watch shelf holds both must-see statuses. It is read by email here and by id
            // below, where 1 skips the first movie.
            Assert.Equal(new[] { movies[1].Link, movies[2].Link }, Links(provider.GetMoviesToWatch(user.Email, 0, 10)));
            Assert.Equal(new[] { movies[2].Link }, Links(provider.GetMoviesToWatch(user.Id, 1, 10)));
            Assert.Equal(new[] { movies[3].Link }, Links(provider.GetNotedMovies(user.Id, 0, 10)));
            Assert.Equal(new[] { movies[4].Link }, Links(provider.GetLikedMovies(user.Id, 0, 10)));
            Assert.Equal(new[] { movies[5].Link }, Links(provider.GetCommentedMovies(user.Id, 0, 10)));
            // Each shelf entry pairs the user's copy (Item2) with the stored movie (Item3).
            Assert.Equal(liked[5].Id, provider.GetCommentedMovies(user.Id, 0, 10).Single().Item2.Id);
        }

        [Fact]
        public void StatusIsSetAndRemovedWithItsActivity()
        {
            var user = TestData.NewUser();
            var movie = TestData.NewMovie();
            var updater = _container.Resolve<IMovieLikedUpdater>(new ParameterOverride("user", user));

            // Two statuses in a row: the latest becomes the Pattern, and the history keeps both in
            // order, each with its own activity.
            updater.Update(ElementFilmType.AlreadySeenAndMyFavorite.ToString(), movie);
            updater.Update(ElementFilmType.MustToSee.ToString(), movie);

            var userMovie = UserMovie(user, movie);
            Assert.Equal(ElementFilmType.MustToSee.ToString(), userMovie.Pattern);
            Assert.Equal(new[] { "AlreadySeenAndMyFavorite", "MustToSee" }, userMovie.StatusHistoricalItems.Select(a => a.Pattern));
            // HasLastElements(1, …) is true for the latest status and false for NotInterested,
            // which was never set.
            Assert.True(TestData.Reload(user).Movies.HasLastElements(1, ElementFilmType.MustToSee));
            Assert.False(TestData.Reload(user).Movies.HasLastElements(1, ElementFilmType.NotInterested));
            Assert.Equal(new[] { ActivityModelType.AddAsFavoriteMovie, ActivityModelType.AddAsMovieToWatch }, StoredActivities(user));

            // The removing updater holds a freshly reloaded user rather than the object used
            // above.
            _container.Resolve<IMovieLikedUpdater>(new ParameterOverride("user", TestData.Reload(user)))
                .Remove(ElementFilmType.MustToSee.ToString(), movie);

            // Only the removed status leaves the history. Its activity goes from both the activity
            // records and the user's own Activities list.
            Assert.Equal(new[] { "AlreadySeenAndMyFavorite" }, UserMovie(user, movie).StatusHistoricalItems.Select(a => a.Pattern));
            Assert.Equal(new[] { ActivityModelType.AddAsFavoriteMovie }, StoredActivities(user));
            Assert.Equal(new[] { ActivityModelType.AddAsFavoriteMovie }, TestData.Reload(user).Activities.Select(a => a.Type).ToArray());
        }

        [Fact]
        public void NotInterestedStatusIsRemovedFromTheStoredUser()
        {
            var user = TestData.NewUser();
            var movie = TestData.NewMovie();
            // NotInterested is set and then removed, leaving an empty history for the movie.
            _container.Resolve<IMovieLikedUpdater>(new ParameterOverride("user", user)).Update(ElementFilmType.NotInterested.ToString(), movie);

            _container.Resolve<IMovieLikedUpdater>(new ParameterOverride("user", TestData.Reload(user)))
                .Remove(ElementFilmType.NotInterested.ToString(), movie);

            Assert.Empty(UserMovie(user, movie).StatusHistoricalItems);
        }

        [Fact]
        public void ReminderPutsTheMovieToWatchAndRemindsIt()
        {
            var user = TestData.NewUser();
            var movie = TestData.NewMovie();
            // The date is built in UTC and compared after ToUniversalTime, so the check holds
            // whatever kind the reloaded date has.
            var date = new DateTime(2030, 1, 2, 20, 0, 0, DateTimeKind.Utc);
            var builder = _container.Resolve<IMovieReminderBuilder>();

            // Besides a reminder in status ReadyToRemind, building one also gives the movie the
            // MustToSee status and stores the to-watch activity.
            builder.Build(user.Id, movie.Id, date);

            var reloaded = TestData.Reload(user);
            var reminder = Assert.Single(reloaded.MoviesToRemind);
            Assert.Equal(movie.Link, reminder.Movie.GetLink());
            Assert.Equal(UserMovieToRemindStatus.ReadyToRemind, reminder.Status);
            Assert.Equal(date, reminder.Date.ToUniversalTime());
            Assert.Equal(ElementFilmType.MustToSee.ToString(), UserMovie(user, movie).Pattern);
            Assert.Equal(new[] { ActivityModelType.AddAsMovieToWatch }, StoredActivities(user));
            // An unknown user or movie raises its own exception.
            Assert.Throws<UserNotExistException>(() => builder.Build("nobody@mail.example", movie.Id, date));
            Assert.Throws<MovieNotExistException>(() => builder.Build(user.Id, "000000000000000000000000", date));
        }

        [Fact]
        public void MovieIsLikedAndUnliked()
        {
            var user = TestData.NewUser();
            var movie = TestData.NewMovie();
            var liker = _container.Resolve<IEntityLiker>(EntityLikerType.Movie.ToString());

            liker.Like(user.Id, movie.Id);

            // The like is written on the movie and on the user's copy. Disliking clears both,
            // along with each stored activity of the user.
            Assert.Equal(new[] { user.Id }, TestData.Reload(movie).Likes.Select(a => a.Liker));
            Assert.Equal(new[] { user.Id }, UserMovie(user, movie).Likes.Select(a => a.Liker));
            // Contains rather than an exact sequence allows other activities beside the like.
            Assert.Contains(ActivityModelType.LikeOnMovie, StoredActivities(user));

            liker.Dislike(user.Id, movie.Id);

            Assert.Empty(TestData.Reload(movie).Likes);
            Assert.Empty(UserMovie(user, movie).Likes);
            Assert.Empty(StoredActivities(user));
            // Assert.Throws matches the exact type, so liking an unknown movie is expected to
            // raise plain Exception.
            Assert.Throws<Exception>(() => liker.Like(user.Id, "000000000000000000000000"));
        }

        [Fact]
        public void CommentAndReplyAreAddedAndRemovedWithTheirActivities()
        {
            var author = TestData.NewUser();
            var replier = TestData.NewUser("Bob");
            var movie = TestData.NewMovie();
            var handler = _container.Resolve<IEntityCommentHandler>(EntityCommentHandlerType.Movie.ToString());

            // AddComment takes the author first and the movie second, while the reply call takes
            // the movie id first and then the comment id.
            var comment = handler.AddComment(author.Id, movie.Id, "A masterpiece");
            var reply = handler.AddCommentToComment(movie.Id, comment.Id, replier.Id, "Too long");

            // The comment and its reply are stored on the movie and on the author's copy, and each
            // user gets one activity for their own part.
            var stored = Assert.Single(TestData.Reload(movie).Comments);
            Assert.Equal("A masterpiece", stored.Comment);
            Assert.Equal(new[] { reply.Id }, stored.Comments.Select(a => a.Id));
            Assert.Equal(new[] { reply.Id }, UserMovie(author, movie).Comments.Single(a => a.Id == comment.Id).Comments.Select(a => a.Id));
            Assert.Equal(new[] { ActivityModelType.CommentOnMovie }, StoredActivities(author));
            Assert.Equal(new[] { ActivityModelType.ReactionOnCommentMovie }, StoredActivities(replier));

            // Removal takes the reply id, then the comment id, then the movie id.
            handler.RemoveCommentFromComment(reply.Id, comment.Id, movie.Id);

            Assert.Empty(TestData.Reload(movie).Comments.Single().Comments);
            Assert.Empty(UserMovie(author, movie).Comments.Single().Comments);
            Assert.Empty(StoredActivities(replier));

            // Removing the comment clears it from both places, along with the author's activity
            // record and the author's Activities list.
            handler.Remove(comment.Id, movie.Id);

            Assert.Empty(TestData.Reload(movie).Comments);
            Assert.Empty(UserMovie(author, movie).Comments);
            Assert.Empty(StoredActivities(author));
            Assert.Empty(TestData.Reload(author).Activities);
        }
    }
}
