/*
 * Integration tests for reading news, building the feed, updating, liking and commenting, run
 * against the stored collections through MongoContext and the Unity container. NewValidNews stores
 * an item with a date, a link and one image, the fields that separate it from the plain item left
 * out of the validated page. Reload refetches by id so assertions see what was persisted, not the
 * in-memory object. Each test creates its own entities with unique keys and reads pages large
 * enough to include them, so rows left by other runs only add entries and leave the relative order
 * checks intact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.FNews;
using Common.Datas;
using Common.Exceptions;
using Common.Providers.FNews;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Common.SharedObject.PersonBases;
using Common.Updaters._News;
using Common.Updaters.Comments;
using Common.Updaters.Likers;
using Unity;
using Xunit;

namespace Common.Tests.Others
{
    public class NewsTests
    {
        private readonly IUnityContainer _container = UnityContainerCommon.GetContainer();

        /// <summary>
        /// With a null link the item gets a fresh unique one, so only callers that pass a link can
        /// create two items with the same link.
        /// </summary>
        private static News NewValidNews(DateTime date, string link = null)
        {
            var news = TestData.NewNews();
            news.Date = date;
            news.Link = link ?? "/news/" + TestData.Key();
            news.Images.Add("http://images.example/news.jpg");
            // Persisted at once so every provider and builder call below can find the item.
            MongoContext.Instance.NewsCollectionFactory.Update(news);
            return news;
        }

        private static News Reload(News news)
        {
            return MongoContext.Instance.NewsCollectionFactory.GetCollectionQuery().First(a => a.Id == news.Id);
        }

        [Fact]
        public void NewsAreReadByIdIdsAndPagesNewestFirst()
        {
            var provider = _container.Resolve<INewsProvider>();
            var older = NewValidNews(DateTime.UtcNow.AddDays(-2));
            var newer = NewValidNews(DateTime.UtcNow.AddDays(-1));

            Assert.Equal(older.Title, provider.GetNews(older.Id).Title);
            // An id that matches no stored item returns null rather than throwing.
            Assert.Null(provider.GetNews("000000000000000000000000"));
            // Lookup by ids gives no fixed order, so both sides are sorted before comparing.
            Assert.Equal(new[] { older.Id, newer.Id }.OrderBy(a => a), provider.GetNewsList(new[] { older.Id, newer.Id }).Select(a => a.Id).OrderBy(a => a));

            // The page is newest first, so the newer item's index is the offset at which a
            // one-item page returns exactly it; if it sits at 7, GetNewsList(7, 1) yields only
            // that item.
            var page = provider.GetNewsList(0, 100000).Select(a => a.Id).ToList();
            var start = page.IndexOf(newer.Id);
            Assert.True(start >= 0 && start < page.IndexOf(older.Id));
            Assert.Equal(new[] { newer.Id }, provider.GetNewsList(start, 1).Select(a => a.Id));
        }

        [Fact]
        public void ValidatedPageKeepsCompleteNewsOncePerLink()
        {
            var provider = _container.Resolve<INewsProvider>();
            var link = "/news/" + TestData.Key();
            // Two items share the same link and date; the validated page keeps one of them,
            // whichever it is, and Assert.Single hands back that one for the order check.
            var first = NewValidNews(DateTime.UtcNow.AddDays(-3), link);
            var sameLink = NewValidNews(DateTime.UtcNow.AddDays(-3), link);
            // Stored without the date override or an image, so it must not reach the validated
            // page.
            var withoutImage = TestData.NewNews();
            withoutImage.Link = "/news/" + TestData.Key();
            MongoContext.Instance.NewsCollectionFactory.Update(withoutImage);
            var other = NewValidNews(DateTime.UtcNow.AddDays(-4));

            var page = provider.GetValidateNewsList(0, 100000).Select(a => a.Id).ToList();
            var kept = Assert.Single(page, a => a == first.Id || a == sameLink.Id);
            Assert.DoesNotContain(withoutImage.Id, page);
            // The other item is a day older than the kept one, so newest-first order places it
            // later.
            Assert.True(page.IndexOf(kept) < page.IndexOf(other.Id));
        }

        [Fact]
        public void NewsFeedFlagsTheUsersFavouriteMoviesAndActors()
        {
            var movie = TestData.NewMovie();
            var actor = TestData.NewPerson("Liv Ullmann");
            var actorBase = new ActorBase(actor);
            var user = TestData.NewUser();
            // A favourite movie with a liked role on the actor is what the feed compares each news
            // item's movies and persons against.
            user.Movies.Elements.Add(new MovieLiked
            {
                Movie = new FilmBase { Id = movie.Id, Name = movie.Name, Link = movie.Link },
                Pattern = ElementFilmType.AlreadySeenAndMyFavorite.ToString(),
                Roles = new List<RoleLiked> { new RoleLiked { Person = actorBase } }
            });
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);
            var news = NewValidNews(DateTime.UtcNow.AddDays(-1));
            // Each list gets one match and one unrelated entity, so the favourite lists must
            // filter rather than copy.
            news.Movies.Add(new FilmBase { Id = movie.Id, Link = movie.Link });
            news.Movies.Add(new FilmBase { Id = TestData.NewMovie().Id });
            news.Persons.Add(actorBase);
            news.Persons.Add(new ActorBase(TestData.NewPerson()));
            MongoContext.Instance.NewsCollectionFactory.Update(news);
            var builder = _container.Resolve<INewsBuilder>();

            var item = builder.GetNews(user.Id, 0, 100000).Single(a => a.Id == news.Id);
            Assert.Equal(new[] { movie.Id }, item.FavoritesMovies);
            Assert.Equal(new[] { actor.Id }, item.FavoritesActors.Select(a => a.Actor.Id));
            // Each favourite actor entry also records the liked movie that produced it.
            Assert.Equal(movie.Id, item.FavoritesActors[0].Movies.Single().MovieId);

            // A null user id still yields the feed, with empty favourite lists, while an id with
            // no stored user throws UserNotExistException.
            var anonymous = builder.GetNews(null, 0, 100000).Single(a => a.Id == news.Id);
            Assert.Empty(anonymous.FavoritesMovies);
            Assert.Empty(anonymous.FavoritesActors);
            Assert.Throws<UserNotExistException>(() => builder.GetNews("000000000000000000000000", 0, 10));
        }

        [Fact]
        public void NewsAreSavedLikedAndCommented()
        {
            var news = TestData.NewNews();
            var user = TestData.NewUser();
            var friend = TestData.NewUser("Bob");
            news.Content = "Updated content";
            _container.Resolve<INewsUpdater>().Update(news);
            Assert.Equal("Updated content", Reload(news).Content);

            var liker = _container.Resolve<IEntityLiker>(EntityLikerType.News.ToString());
            // Liking twice leaves a single like and a dislike removes the second user's, so only
            // the first user remains.
            liker.Like(user.Id, news.Id);
            liker.Like(user.Id, news.Id);
            liker.Like(friend.Id, news.Id);
            liker.Dislike(friend.Id, news.Id);
            Assert.Equal(new[] { user.Id }, Reload(news).Likes.Select(a => a.Liker));

            var handler = _container.Resolve<IEntityCommentHandler>(EntityCommentHandlerType.News.ToString());
            var comment = handler.AddComment(user.Id, news.Id, "Can't wait.");
            // The reply nests under its parent comment rather than at top level, and removal takes
            // the reply id, then the parent id, then the news id.
            var reply = handler.AddCommentToComment(news.Id, comment.Id, friend.Id, "Me neither.");
            var stored = Reload(news).Comments.Single();
            Assert.Equal(new[] { "Can't wait.", user.Id }, new[] { stored.Comment, stored.Commentator });
            Assert.Equal(reply.Id, stored.Comments.Single().Id);

            handler.RemoveCommentFromComment(reply.Id, comment.Id, news.Id);
            Assert.Empty(Reload(news).Comments.Single().Comments);
            handler.Remove(comment.Id, news.Id);
            Assert.Empty(Reload(news).Comments);

            // Unknown news ids and unknown user ids raise separate exception types.
            Assert.Throws<NewsNotExistException>(() => liker.Like(user.Id, "000000000000000000000000"));
            Assert.Throws<NewsNotExistException>(() => handler.AddComment(user.Id, "000000000000000000000000", "Hello"));
            Assert.Throws<UserNotExistException>(() => handler.AddComment("000000000000000000000000", news.Id, "Hello"));
        }
    }
}
