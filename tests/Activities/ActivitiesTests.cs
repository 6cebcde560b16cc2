/*
 * Integration tests for the activity feeds. The Everything fixture has the Ann user perform one
 * action of each ActivityModelType against a movie, a series with its first season and episode, a
 * news item, and notes, critics and comments owned by Bob. Item records the id of what Ann created
 * and Parent the id of Bob's content she acted on. Check then asserts, type by type, that the
 * built response names exactly those entities. The other tests drive the own, community, global,
 * single-activity and movie-comment builders through the Unity container and MongoContext,
 * covering paging, ordering, undoing and unknown users.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core._Series.Episodes.Notes;
using Common.Core.Activities.Builders;
using Common.Core.Activities.Models;
using Common.Core.Activities.Models.Critics;
using Common.Core.Critics;
using Common.Core.Users.Critics.Comments;
using Common.Core.Users.Critics.Likes;
using Common.Datas;
using Common.Exceptions;
using Common.Notes;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Common.SharedObject.ESeries;
using Common.SharedObject.PersonBases;
using Common.Updaters._Series;
using Common.Updaters._Series.Seasons;
using Common.Updaters._Series.Seasons.Episodes;
using Common.Updaters.Comments;
using Common.Updaters.Likers;
using Common.Updaters.Movies;
using MongoDB.Bson;
using Unity;
using Xunit;
using T = Common.Core.Activities.Models.ActivityModelType;

namespace Common.Tests.Activities
{
    /// <summary>
    /// xUnit builds this once and shares it across the test class. The undo test builds another, so
    /// undoing leaves the shared data intact; each construction asks TestData for new users and
    /// content.
    /// </summary>
    public class Everything
    {
        /// <summary>
        /// Every handler in the constructor and in the Undo lambdas is resolved from this container
        /// at the moment of the call.
        /// </summary>
        private static readonly IUnityContainer C = UnityContainerCommon.GetContainer();
        public readonly UserConversations Ann = TestData.NewUser(), Bob = TestData.NewUser("Bob");
        public readonly Cinema Movie = TestData.NewMovie();
        public readonly Series Series = TestData.NewSeries();
        public readonly News News = TestData.NewNews();
        public readonly Actor Actor;
        /// <summary>
        /// The constructor adds the actor's person id to this photo, so responses about the episode
        /// role must carry it and not the crowd photo, which gets no person.
        /// </summary>
        public readonly PhotoWithPersons ActorPhoto = new PhotoWithPersons { Id = TestData.Key(), Image = "cast.jpg" };

        /// <summary>
        /// Season and Episode read index 0 on each access, so they throw if TestData.NewSeries
        /// gives no season or no episode.
        /// </summary>
        public Season Season
        {
            get { return Series.Seasons[0]; }
        }

        public Episode Episode
        {
            get { return Season.Episodes[0]; }
        }

        /// <summary>
        /// Item maps an activity type to the id of what Ann created for it (a comment, note, critic
        /// or reply). Parent maps it to the id of Bob's note, critic or comment that her action
        /// targets. Types with no entry read as Guid.Empty in Check.
        /// </summary>
        public readonly Dictionary<T, Guid> Item = new Dictionary<T, Guid>(), Parent = new Dictionary<T, Guid>();
        /// <summary>
        /// Holds the reversal of every action that has one, meant to run last-added first. Ann's
        /// own notes and critics get none.
        /// </summary>
        public readonly List<Action> Undo = new List<Action>();
        /// <summary>
        /// Filled by the first ActivitiesTests instance and reused by later ones, because the
        /// fixture outlives each test instance.
        /// </summary>
        public List<ActivityResponse> Feed;

        public Everything()
        {
            var person = TestData.NewPerson();
            // Only Id, FullName and Link are copied from the new person, not Photo.
            Actor = new Actor { Id = person.Id, FullName = person.FullName, Link = person.Link };
            // The movie and the series are saved with the actor before any action, so role notes
            // can refer to Actor.Link.
            Movie.Actors.Add(Actor);
            C.Resolve<IMovieUpdater>().Update(Movie);
            Episode.Actors.Add(Actor);
            ActorPhoto.Persons.Add(person.Id);
            // Two photos are added, but only ActorPhoto is tied to the actor; Check relies on this
            // through Photos.Single().
            Episode.Photos.AddRange(new[] { ActorPhoto, new PhotoWithPersons { Id = TestData.Key(), Image = "crowd.jpg" } });
            C.Resolve<ISeriesUpdater>().Update(Series);
            string ann = Ann.Id, bob = Bob.Id, m = Movie.Id, s = Series.Id, se = Season.Id, e = Episode.Id, a = Actor.Id;

            // The three statuses account for the AddAsFavoriteMovie, AddAsMovieToWatch and
            // AddAsMovieAreadyWatched activities. TestData.Reload(Ann) is passed as the user both
            // when acting and when undoing. Each undo keeps its own iteration's pattern.
            foreach (var pattern in new[] { ElementFilmType.AlreadySeenAndMyFavorite, ElementFilmType.MustToSee, ElementFilmType.AreadySeen })
            {
                C.Resolve<IMovieLikedUpdater>(new ParameterOverride("user", TestData.Reload(Ann))).Update(pattern.ToString(), Movie);
                Undo.Add(() => C.Resolve<IMovieLikedUpdater>(new ParameterOverride("user", TestData.Reload(Ann))).Remove(pattern.ToString(), Movie));
            }
            // Likes on the movie, the series and the news each come from the IEntityLiker named by
            // the type, and each is undone by Dislike on the same kind.
            foreach (var (type, id) in new[] { (EntityLikerType.Movie, m), (EntityLikerType.Series, s), (EntityLikerType.News, News.Id) })
            {
                C.Resolve<IEntityLiker>(type.ToString()).Like(ann, id);
                Undo.Add(() => C.Resolve<IEntityLiker>(type.ToString()).Dislike(ann, id));
            }
            // Season and episode likes toggle with a bool: true records the like, and false in
            // Undo takes it back.
            C.Resolve<ISeasonLiker>().Like(ann, s, se, true);
            Undo.Add(() => C.Resolve<ISeasonLiker>().Like(ann, s, se, false));
            C.Resolve<IEpisodeLiker>().Like(ann, s, se, e, true);
            Undo.Add(() => C.Resolve<IEpisodeLiker>().Like(ann, s, se, e, false));

            // Each comment id on the series and the news is kept in Item under its activity type.
            // Each undo lambda captures this iteration's commentId and handler name.
            foreach (var (type, id, activity) in new[] { (EntityCommentHandlerType.Series, s, T.CommentOnSeries), (EntityCommentHandlerType.News, News.Id, T.CommentOnNews) })
            {
                var commentId = Item[activity] = C.Resolve<IEntityCommentHandler>(type.ToString()).AddComment(ann, id, "Well done").Id;
                Undo.Add(() => C.Resolve<IEntityCommentHandler>(type.ToString()).Remove(commentId, id));
            }
            var movieComments = C.Resolve<IEntityCommentHandler>(EntityCommentHandlerType.Movie.ToString());
            // Ann's direct comment is CommentOnMovie. Bob's comment serves only as the Parent of
            // her reply, which is the ReactionOnCommentMovie activity, and gets no undo because it
            // is not Ann's activity.
            var movieComment = Item[T.CommentOnMovie] = movieComments.AddComment(ann, m, "A masterpiece").Id;
            var bobsComment = Parent[T.ReactionOnCommentMovie] = movieComments.AddComment(bob, m, "Too long").Id;
            var movieReply = Item[T.ReactionOnCommentMovie] = movieComments.AddCommentToComment(m, bobsComment, ann, "Not at all").Id;
            Undo.Add(() => movieComments.Remove(movieComment, m));
            Undo.Add(() => movieComments.RemoveCommentFromComment(movieReply, bobsComment, m));
            var seasonComment = Item[T.CommentOnSeason] = C.Resolve<ISeasonCommentHandler>().AddComment(s, se, ann, "Strong season").Id;
            Undo.Add(() => C.Resolve<ISeasonCommentHandler>().Remove(seasonComment, s, se));
            var episodeComment = Item[T.CommentOnEpisode] = C.Resolve<IEpisodeCommentHandler>().AddComment(s, se, e, ann, "What a pilot").Id;
            Undo.Add(() => C.Resolve<IEpisodeCommentHandler>().Remove(episodeComment, s, se, e));

            // The same steps run for category notes and for actor-role notes on the movie. The
            // noted thing is the Comedy category or the actor's link, and each pass fills four
            // activity types.
            foreach (var type in new[] { ElementNoterType.Category, ElementNoterType.Actor })
            {
                // Resolves the noter named by the type, bound to one noting user and to the movie.
                IMovieElementNoter Noter(string noter) => C.Resolve<IMovieElementNoter>(type.ToString(), new ParameterOverride("noter", noter), new ParameterOverride("movieId", m));
                object what = type == ElementNoterType.Category ? (object)EvaluateElementType.Comedy : Actor.Link;
                var (note, like, comment, reaction) = type == ElementNoterType.Category
                    ? (T.NoteOnMovieCategory, T.LikeOnCategoryNote, T.CommentOnCategoryNote, T.ReactionOnCommentCategoryNote)
                    : (T.NoteOnMovieRole, T.LikeOnRoleNote, T.CommentOnRoleNote, T.ReactionOnCommentRoleNote);
                // Ann's note of 4 has no undo, so it survives the undo test.
                Item[note] = Noter(ann).Note(null, 4, "fine", what).Id.Value;
                // Bob's note of 2 is the Parent of the like, the comment and the reply alike.
                // Check compares it to CategoryNote.Id or RoleNote.Id.
                var bobsNote = Parent[like] = Parent[comment] = Parent[reaction] = Noter(bob).Note(null, 2, "weak", what).Id.Value;
                // Bound to Bob as noter because the note being acted on is his; Ann is passed as
                // the acting user in each call.
                var onBobs = Noter(bob);
                onBobs.LikeNote(bobsNote, ann);
                Undo.Add(() => onBobs.DisLikeNote(bobsNote, ann));
                var commentId = Item[comment] = onBobs.AddCommentToNote(bobsNote, ann, "Spot on").Id;
                Undo.Add(() => onBobs.RemoveCommentFromNote(bobsNote, commentId));
                // Bob comments on his own note so Ann has a comment to reply to, and the reply's
                // response names Bob as CommentatorParentUser.
                var bobsOwn = onBobs.AddCommentToNote(bobsNote, bob, "Second thoughts").Id;
                var reply = Item[reaction] = onBobs.AddCommentToComment(bobsNote, bobsOwn, ann, "Keep the first").Id;
                Undo.Add(() => onBobs.RemoveCommentFromComment(bobsNote, bobsOwn, reply));
            }

            // Episode category and role notes follow the same pattern through their own handlers,
            // with Bob's note as the Parent of both the like and the comment. These kinds have no
            // reply step.
            var categories = C.Resolve<IEpisodeCategoryHandler>();
            Item[T.NoteOnEpisodeCategory] = categories.Note(ann, s, se, e, null, 4, "light", EvaluateElementType.Comedy).Id.Value;
            var bobsCategory = Parent[T.LikeOnEpisodeCategory] = Parent[T.CommentOnEpisodeCategory] = categories.Note(bob, s, se, e, null, 2, "heavy", EvaluateElementType.Comedy).Id.Value;
            categories.Like(bob, s, se, e, bobsCategory, ann, true);
            Undo.Add(() => categories.Like(bob, s, se, e, bobsCategory, ann, false));
            var categoryComment = Item[T.CommentOnEpisodeCategory] = categories.Comment(bob, s, se, e, bobsCategory, ann, "Not that heavy").Id;
            Undo.Add(() => categories.RemoveComment(s, se, e, bobsCategory, categoryComment));
            var roles = C.Resolve<IEpisodeRoleHandler>();
            Item[T.NoteOnEpisodeRole] = roles.Note(ann, s, se, e, Actor.Link, null, 5, "moving").Id.Value;
            var bobsRole = Parent[T.LikeOnEpisodeRole] = Parent[T.CommentOnEpisodeRole] = roles.Note(bob, s, se, e, Actor.Link, null, 1, "stiff").Id.Value;
            // Role likes and comments also take the actor id a besides the note id.
            roles.Like(bob, s, se, e, a, bobsRole, ann, true);
            Undo.Add(() => roles.Like(bob, s, se, e, a, bobsRole, ann, false));
            var roleComment = Item[T.CommentOnEpisodeRole] = roles.Comment(bob, s, se, e, a, bobsRole, ann, "Overplayed").Id;
            Undo.Add(() => roles.RemoveComment(s, se, e, a, bobsRole, roleComment));

            // One call per film kind. Each lambda fixes the ids of its movie, series, season or
            // episode, and each like lambda names Bob as the critic's owner.
            CriticsOf("Movie", (noter, id) => C.Resolve<INoteCriticFilmHandler>("Movie").CriticFilm(noter, m, id, 4, "Great"),
                (critic, liker, on) => C.Resolve<IFilmCriticLiker>("Movie").Like(bob, m, critic, liker, on),
                critic => C.Resolve<IFilmCriticCommentHandler>("Movie").AddComment(bob, m, critic, ann, "Agreed").Id,
                (comment, critic) => C.Resolve<IFilmCriticCommentHandler>("Movie").Remove(comment, m, critic));
            CriticsOf("Series", (noter, id) => C.Resolve<INoteCriticFilmHandler>("Series").CriticFilm(noter, s, id, 4, "Great"),
                (critic, liker, on) => C.Resolve<IFilmCriticLiker>("Series").Like(bob, s, critic, liker, on),
                critic => C.Resolve<IFilmCriticCommentHandler>("Series").AddComment(bob, s, critic, ann, "Agreed").Id,
                (comment, critic) => C.Resolve<IFilmCriticCommentHandler>("Series").Remove(comment, s, critic));
            CriticsOf("Season", (noter, id) => C.Resolve<ISeasonNoteCriticHandler>().CriticFilm(noter, s, se, id, 4, "Great"),
                (critic, liker, on) => C.Resolve<ISeasonCriticLiker>().Like(bob, s, critic, liker, se, on),
                critic => C.Resolve<ISeasonCriticCommentHandler>().AddComment(bob, s, se, critic, ann, "Agreed").Id,
                (comment, critic) => C.Resolve<ISeasonCriticCommentHandler>().Remove(comment, s, se, critic));
            CriticsOf("Episode", (noter, id) => C.Resolve<IEpisodeCriticHandler>().CriticFilm(noter, s, se, e, id, 4, "Great"),
                (critic, liker, on) => C.Resolve<IEpisodeCriticLiker>().Like(bob, s, critic, liker, se, e, on),
                critic => C.Resolve<IEpisodeCriticCommentHandler>().AddComment(bob, s, se, e, critic, ann, "Agreed").Id,
                (comment, critic) => C.Resolve<IEpisodeCriticCommentHandler>().Remove(comment, s, se, e, critic));
        }

        /// <summary>
        /// Kind appends the film name to an activity prefix, so "LikeOnCritic" with "Season" parses
        /// to T.LikeOnCriticSeason. Enum.Parse throws ArgumentException when a name has no member.
        /// </summary>
        private void CriticsOf(string film, Func<string, Guid?, EvaluatedItem> write, Action<Guid, string, bool> like, Func<Guid, Guid> comment, Action<Guid, Guid> removeComment)
        {
            T Kind(string name) => (T)Enum.Parse(typeof(T), name + film);
            // Ann's critic has no undo and stays. Bob's critic becomes the Parent of both the like
            // and the comment.
            Item[Kind("CriticOn")] = write(Ann.Id, null).Id;
            var bobs = Parent[Kind("LikeOnCritic")] = Parent[Kind("CommentOnCritic")] = write(Bob.Id, null).Id;
            like(bobs, Ann.Id, true);
            Undo.Add(() => like(bobs, Ann.Id, false));
            var commentId = Item[Kind("CommentOnCritic")] = comment(bobs);
            Undo.Add(() => removeComment(commentId, bobs));
        }
    }

    /// <summary>
    /// xUnit creates a new instance of this class per test but hands each one the same Everything.
    /// </summary>
    public class ActivitiesTests : IClassFixture<Everything>
    {
        private static readonly IUnityContainer Container = UnityContainerCommon.GetContainer();
        /// <summary>
        /// Supplies the "logger" constructor parameter of each builder with an NLog logger named
        /// tests.
        /// </summary>
        private static readonly ParameterOverride Logger = new ParameterOverride("logger", NLog.LogManager.GetLogger("tests"));
        private readonly Everything _d;

        public ActivitiesTests(Everything everything)
        {
            _d = everything;
            // The first test fetches Ann's feed and later tests reuse it. A page of 100 holds all
            // her activities only while ActivityModelType has at most 100 members.
            _d.Feed = _d.Feed ?? Own(_d.Ann.Id, 0, 100);
        }

        /// <summary>
        /// start is the number of activities skipped and offset the page size, as the
        /// Skip(5).Take(10) check in OwnFeed_IsNewestFirstAndPaged shows.
        /// </summary>
        private static List<ActivityResponse> Own(string userId, int start, int offset)
        {
            return Container.Resolve<IUserActivitiesBuilder>(UserActivitiesBuilderType.UserOnly.ToString(), Logger).GetActivityDatas(userId, start, offset);
        }

        private static object[] Of(params object[] entities)
        {
            return entities;
        }

        /// <summary>
        /// Assert.IsType requires the exact response class, not a subclass. The extracted values
        /// are then compared in order with expected, each by Equals, so a Guid must be expected
        /// where the response holds a Guid and a string where it holds a string.
        /// </summary>
        private static void Is<TResponse>(ActivityResponse response, Func<TResponse, object[]> entities, params object[] expected)
        {
            Assert.Equal(expected, entities(Assert.IsType<TResponse>(response)));
        }

        /// <summary>
        /// Reads the user's records from the activities collection, sorted by id, for comparison
        /// with the ids kept on the user.
        /// </summary>
        private static string[] StoredIds(UserConversations user)
        {
            return MongoContext.Instance.Activities.GetCollectionQuery().Where(a => a.UserId == user.Id).ToList().Select(a => a.Id).OrderBy(a => a).ToArray();
        }

        /// <summary>
        /// Yields one theory case per ActivityModelType value, so a new value fails until the
        /// fixture produces it and Check has a case for it.
        /// </summary>
        public static TheoryData<T> AllTypes()
        {
            var data = new TheoryData<T>();
            foreach (T type in Enum.GetValues(typeof(T))) data.Add(type);
            return data;
        }

        private void Check(T type, ActivityResponse r)
        {
            string ann = _d.Ann.Id, bob = _d.Bob.Id, m = _d.Movie.Id, s = _d.Series.Id, se = _d.Season.Id, e = _d.Episode.Id, photo = _d.ActorPhoto.Id;
            // item is Ann's own created object and parent is Bob's object she acted on. Both fall
            // back to Guid.Empty for types with no entry, such as plain likes.
            Guid item = _d.Item.TryGetValue(type, out var i) ? i : Guid.Empty, parent = _d.Parent.TryGetValue(type, out var p) ? p : Guid.Empty;
            switch (type)
            {
                // The favourites list must hold exactly the movie; Single throws otherwise.
                case T.AddAsFavoriteMovie: Is<AddAsFavoriteMovieResponse>(r, a => Of(a.User.Id, a.Movie.Id, a.FavoritesMovies.Single().Id), ann, m, m); break;
                case T.AddAsMovieToWatch: Is<AddAsMovieToWatchResponse>(r, a => Of(a.User.Id, a.Movie.Id), ann, m); break;
                // Notes must list Ann's category note and then her role note on this movie, joined
                // by a space, for example "g1 g2".
                case T.AddAsMovieAreadyWatched: Is<AddAsMovieAreadyWatchedResponse>(r, a => Of(a.User.Id, a.Movie.Id, string.Join(" ", a.Notes.Select(n => n.Id))), ann, m,
                    $"{_d.Item[T.NoteOnMovieCategory]} {_d.Item[T.NoteOnMovieRole]}"); break;
                case T.LikeOnMovie: Is<LikeOnMovieResponse>(r, a => Of(a.Movie.Id, a.Liker.Id, a.Like.Liker), m, ann, ann); break;
                case T.LikeOnSeries: Is<LikeOnSeriesResponse>(r, a => Of(a.Series.Id, a.Liker.Id, a.Like.Liker), s, ann, ann); break;
                case T.LikeOnSeason: Is<LikeOnSeasonResponse>(r, a => Of(a.Series.Id, a.Season.Id, a.Liker.Id, a.Like.Liker), s, se, ann, ann); break;
                case T.LikeOnEpisode: Is<LikeOnEpisodeResponse>(r, a => Of(a.Series.Id, a.Season.Id, a.Episode.Id, a.Liker.Id, a.Like.Liker), s, se, e, ann, ann); break;
                case T.LikeOnNews: Is<LikeOnNewsResponse>(r, a => Of(a.News.Id, a.Liker.Id, a.Like.Liker), _d.News.Id, ann, ann); break;
                case T.CommentOnMovie: Is<CommentOnMovieResponse>(r, a => Of(a.Movie.Id, a.Comment.Id, a.Commentator.Id), m, item, ann); break;
                case T.CommentOnSeries: Is<CommentOnSeriesResponse>(r, a => Of(a.Series.Id, a.Comment.Id, a.Commentator.Id), s, item, ann); break;
                case T.CommentOnSeason: Is<CommentOnSeasonResponse>(r, a => Of(a.Series.Id, a.Season.Id, a.Comment.Id, a.Commentator.Id), s, se, item, ann); break;
                case T.CommentOnEpisode: Is<CommentOnEpisodeResponse>(r, a => Of(a.Series.Id, a.Season.Id, a.Episode.Id, a.Comment.Id, a.Commentator.Id), s, se, e, item, ann); break;
                case T.CommentOnNews: Is<CommentOnNewsResponse>(r, a => Of(a.News.Id, a.Comment.Id, a.Commentator.Id), _d.News.Id, item, ann); break;
                case T.ReactionOnCommentMovie: Is<ReactionOnCommentMovieResponse>(r, a => Of(a.Movie.Id, a.Comment.Id, a.Commentator.Id, a.ParentComment.Id, a.CommentatorParentUser.Id), m, item, ann, parent, bob); break;
                case T.NoteOnMovieCategory: Is<NoteOnMovieCategoryResponse>(r, a => Of(a.Movie.Id, a.CategoryNote.Id, a.CategoryNoter.Id), m, item, ann); break;
                // For actions on Bob's content, the expected values are the film, Bob's note or
                // critic id, Bob as its owner, and then Ann as liker or Ann's comment with Ann as
                // commentator.
                case T.LikeOnCategoryNote: Is<LikeOnCategoryNoteResponse>(r, a => Of(a.Movie.Id, a.CategoryNote.Id, a.CategoryNoter.Id, a.Liker.Id, a.Like.Liker), m, parent, bob, ann, ann); break;
                case T.CommentOnCategoryNote: Is<CommentOnCategoryNoteResponse>(r, a => Of(a.Movie.Id, a.CategoryNote.Id, a.CategoryNoter.Id, a.Comment.Id, a.Commentator.Id), m, parent, bob, item, ann); break;
                case T.ReactionOnCommentCategoryNote: Is<ReactionOnCommentCategoryNoteResponse>(r, a => Of(a.Movie.Id, a.CategoryNote.Id, a.CategoryNoter.Id, a.Comment.Id, a.Commentator.Id, a.CommentatorParentUser.Id), m, parent, bob, item, ann, bob); break;
                case T.NoteOnMovieRole: Is<NoteOnMovieRoleResponse>(r, a => Of(a.Movie.Id, a.RoleNote.Id, a.RoleNoter.Id), m, item, ann); break;
                case T.LikeOnRoleNote: Is<LikeOnRoleNoteResponse>(r, a => Of(a.Movie.Id, a.RoleNote.Id, a.RoleNoter.Id, a.Liker.Id, a.Like.Liker), m, parent, bob, ann, ann); break;
                case T.CommentOnRoleNote: Is<CommentOnRoleNoteResponse>(r, a => Of(a.Movie.Id, a.RoleNote.Id, a.RoleNoter.Id, a.Comment.Id, a.Commentator.Id), m, parent, bob, item, ann); break;
                case T.ReactionOnCommentRoleNote: Is<ReactionOnCommentRoleNoteResponse>(r, a => Of(a.Movie.Id, a.RoleNote.Id, a.RoleNoter.Id, a.Comment.Id, a.Commentator.Id, a.CommentatorParentUser.Id), m, parent, bob, item, ann, bob); break;
                case T.NoteOnEpisodeCategory: Is<NoteOnEpisodeCategoryNoteResponse>(r, a => Of(a.Series.Id, a.Season.Id, a.Episode.Id, a.CategoryNote.Id, a.CategoryNoter.Id), s, se, e, item, ann); break;
                case T.LikeOnEpisodeCategory: Is<LikeOnEpisodeCategoryNoteResponse>(r, a => Of(a.Episode.Id, a.CategoryNote.Id, a.CategoryNoter.Id, a.Liker.Id, a.Like.Liker), e, parent, bob, ann, ann); break;
                case T.CommentOnEpisodeCategory: Is<CommentEpisodeCategoryNoteResponse>(r, a => Of(a.Episode.Id, a.CategoryNote.Id, a.CategoryNoter.Id, a.Comment.Id, a.Commentator.Id), e, parent, bob, item, ann); break;
                // Role responses on the episode carry the photos listing the actor, and only
                // ActorPhoto does.
                case T.NoteOnEpisodeRole: Is<NoteOnEpisodeRoleNoteResponse>(r, a => Of(a.Series.Id, a.Season.Id, a.Episode.Id, a.RoleNote.Id, a.RoleNoter.Id, a.Photos.Single().Id), s, se, e, item, ann, photo); break;
                case T.LikeOnEpisodeRole: Is<LikeOnEpisodeRoleNoteResponse>(r, a => Of(a.Episode.Id, a.RoleNote.Id, a.RoleNoter.Id, a.Liker.Id, a.Like.Liker, a.Photos.Single().Id), e, parent, bob, ann, ann, photo); break;
                case T.CommentOnEpisodeRole: Is<CommentOnEpisodeRoleNoteResponse>(r, a => Of(a.Episode.Id, a.RoleNote.Id, a.RoleNoter.Id, a.Comment.Id, a.Commentator.Id, a.Photos.Single().Id), e, parent, bob, item, ann, photo); break;
                case T.CriticOnMovie: Is<CriticOnMovieResponse>(r, a => Of(a.Movie.Id, a.Critic.Id, a.CriticUser.Id), m, item, ann); break;
                case T.CriticOnSeries: Is<CriticOnSeriesResponse>(r, a => Of(a.Series.Id, a.Critic.Id, a.CriticUser.Id), s, item, ann); break;
                // Season critics are checked by the season id alone, without the series.
                case T.CriticOnSeason: Is<CriticOnSeasonResponse>(r, a => Of(a.Season.Id, a.Critic.Id, a.CriticUser.Id), se, item, ann); break;
                case T.CriticOnEpisode: Is<CriticEpisodeResponse>(r, a => Of(a.Episode.Id, a.Critic.Id, a.CriticUser.Id), e, item, ann); break;
                case T.LikeOnCriticMovie: Is<LikeOnCriticMovieResponse>(r, a => Of(a.Movie.Id, a.Critic.Id, a.CriticUser.Id, a.Liker.Id, a.Like.Liker), m, parent, bob, ann, ann); break;
                case T.LikeOnCriticSeries: Is<LikeOnCriticSeriesResponse>(r, a => Of(a.Series.Id, a.Critic.Id, a.CriticUser.Id, a.Liker.Id, a.Like.Liker), s, parent, bob, ann, ann); break;
                case T.LikeOnCriticSeason: Is<LikeOnCriticSeasonResponse>(r, a => Of(a.Season.Id, a.Critic.Id, a.CriticUser.Id, a.Liker.Id, a.Like.Liker), se, parent, bob, ann, ann); break;
                case T.LikeOnCriticEpisode: Is<LikeOnCriticEpisodeResponse>(r, a => Of(a.Episode.Id, a.Critic.Id, a.CriticUser.Id, a.Liker.Id, a.Like.Liker), e, parent, bob, ann, ann); break;
                case T.CommentOnCriticMovie: Is<CommentOnCriticMovieResponse>(r, a => Of(a.Movie.Id, a.Critic.Id, a.CriticUser.Id, a.Comment.Id, a.Commentator.Id), m, parent, bob, item, ann); break;
                case T.CommentOnCriticSeries: Is<CommentOnCriticSeriesResponse>(r, a => Of(a.Series.Id, a.Critic.Id, a.CriticUser.Id, a.Comment.Id, a.Commentator.Id), s, parent, bob, item, ann); break;
                case T.CommentOnCriticSeason: Is<CommentOnCriticSeasonResponse>(r, a => Of(a.Season.Id, a.Critic.Id, a.CriticUser.Id, a.Comment.Id, a.Commentator.Id), se, parent, bob, item, ann); break;
                case T.CommentOnCriticEpisode: Is<CommentOnCriticEpisodeResponse>(r, a => Of(a.Episode.Id, a.Critic.Id, a.CriticUser.Id, a.Comment.Id, a.Commentator.Id), e, parent, bob, item, ann); break;
                // A type without a case fails here instead of passing unchecked.
                default: throw new ArgumentOutOfRangeException(nameof(type), type, "no check written");
            }
        }

        /// <summary>Built alone (one activity by id), each response needs the extractors to load its own film and users.</summary>
        [Theory]
        [MemberData(nameof(AllTypes))]
        public void EachKindOfActivity_IsTurnedIntoItsResponse_InTheOwnFeedAndAlone(T type)
        {
            // Exactly one activity of each type must be in Ann's feed. The same activity is then
            // built alone from its id and checked again.
            var response = Assert.Single(_d.Feed, a => a.Type == type);
            Assert.Equal(_d.Ann.Id, response.UserId);
            Check(type, response);
            var alone = Container.Resolve<IUserActivityBuilder>(Logger).GetActivityResponse(_d.Ann.Id, response.Id);
            Assert.Equal(response.Id, alone.Id);
            Check(type, alone);
        }

        [Fact]
        public void OwnFeed_IsNewestFirstAndPaged()
        {
            var ids = _d.Feed.Select(a => a.Id).ToList();
            // The feed must match the user's stored activities ordered newest date first.
            var stored = TestData.Reload(_d.Ann).Activities.OrderByDescending(a => a.Date).Select(a => a.Id).ToList();

            Assert.Equal(stored, ids);
            // There is one activity per type and no more.
            Assert.Equal(Enum.GetValues(typeof(T)).Length, ids.Count);
            Assert.Equal(ids.Skip(5).Take(10), Own(_d.Ann.Id, 5, 10).Select(a => a.Id));
            // An unknown user id makes the own-feed builder throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => Own(ObjectId.GenerateNewId().ToString(), 0, 10));
        }

        [Fact]
        public void EveryActionRecordsItsActivityInTheUserAndTheCollection_AndUndoingItRemovesIt()
        {
            // A fresh Everything with its own users, so undoing does not disturb the shared one.
            var d = new Everything();
            var recorded = TestData.Reload(d.Ann).Activities;
            // Each type is recorded exactly once on the user, and the collection holds the same
            // ids.
            Assert.Equal(Enum.GetValues(typeof(T)).Cast<T>().OrderBy(a => a), recorded.Select(a => a.Type).OrderBy(a => a));
            Assert.Equal(recorded.Select(a => a.Id).OrderBy(a => a), StoredIds(d.Ann));

            // Runs the undo actions last-added first, the reverse of the order in which they were
            // taken.
            foreach (var undo in Enumerable.Reverse(d.Undo)) undo();

            var left = TestData.Reload(d.Ann).Activities;
            // Only Ann's own notes and critics lack an undo, so these eight kinds remain, still
            // matching the collection.
            Assert.Equal(new[] { T.NoteOnMovieCategory, T.NoteOnMovieRole, T.CriticOnMovie, T.CriticOnSeries, T.CriticOnSeason, T.CriticOnEpisode, T.NoteOnEpisodeCategory, T.NoteOnEpisodeRole }.OrderBy(a => a),
                left.Select(a => a.Type).OrderBy(a => a));
            Assert.Equal(left.Select(a => a.Id).OrderBy(a => a), StoredIds(d.Ann));
        }

        [Fact]
        public void SettingAStatusAgain_BringsItsActivityBackOnTop_InTheUserAndTheCollection()
        {
            var dan = TestData.NewUser("Dan");
            // Sets the to-watch status, passing a reloaded Dan each time.
            void MustSee() => Container.Resolve<IMovieLikedUpdater>(new ParameterOverride("user", TestData.Reload(dan))).Update(ElementFilmType.MustToSee.ToString(), _d.Movie);

            MustSee();
            Container.Resolve<IEntityLiker>(EntityLikerType.Movie.ToString()).Like(dan.Id, _d.Movie.Id);
            MustSee();

            var feed = Own(dan.Id, 0, 10);
            // Two entries, not three: setting the status again moves its activity above the later
            // like instead of adding another. The collection holds exactly those records, with the
            // same ids and dates.
            Assert.Equal(new[] { T.AddAsMovieToWatch, T.LikeOnMovie }, feed.Select(a => a.Type).ToArray());
            var stored = MongoContext.Instance.Activities.GetCollectionQuery().Where(a => a.UserId == dan.Id).ToList().OrderByDescending(a => a.Date);
            Assert.Equal(feed.Select(a => (a.Id, a.Date)), stored.Select(a => (a.Id, a.Date)));
        }

        [Fact]
        public void CommunityFeed_GivesTheActivitiesOfContactsAndFollowedUsers_NewestFirst_EachOnce()
        {
            // Cid likes the movie too, yet his own like must not appear in his community feed.
            var cid = TestData.NewUser("Cid");
            var dan = TestData.NewUser("Dan");
            Container.Resolve<IEntityLiker>(EntityLikerType.Movie.ToString()).Like(cid.Id, _d.Movie.Id);
            Container.Resolve<IEntityLiker>(EntityLikerType.Movie.ToString()).Like(dan.Id, _d.Movie.Id);
            cid = TestData.Reload(cid);
            // Ann is both a contact and a followed user, so her activities could come twice; the
            // feed must hold each of them once.
            cid.Contacts.Users.Add(_d.Ann.Id);
            cid.Subscribtions.Users.Subscriptions.AddRange(new[] { _d.Ann.Id, dan.Id });
            MongoContext.Instance.UserConversationFactory.UpdateUser(cid);
            var community = Container.Resolve<IUserActivitiesBuilder>(UserActivitiesBuilderType.UserCommunity.ToString(), Logger);

            var feed = community.GetActivityDatas(cid.Id, 0, 100);

            var dansLike = TestData.Reload(dan).Activities.Single().Id;
            // Dan's like is the newest, followed by Ann's feed in its own order.
            Assert.Equal(new[] { dansLike }.Concat(_d.Feed.Select(a => a.Id)), feed.Select(a => a.Id));
            Assert.IsType<LikeOnMovieResponse>(feed[0]);
            // Start 1 with size 1 skips Dan's like and gives Ann's newest activity.
            Assert.Equal(_d.Feed[0].Id, community.GetActivityDatas(cid.Id, 1, 1).Single().Id);
            // Dan was given no contacts or subscriptions, so his community feed is empty.
            Assert.Empty(community.GetActivityDatas(dan.Id, 0, 10));
            var eve = TestData.NewUser("Eve");
            // Eve follows only Dan and so gets only his like.
            eve.Subscribtions.Users.Subscriptions.Add(dan.Id);
            MongoContext.Instance.UserConversationFactory.UpdateUser(eve);
            Assert.Equal(new[] { dansLike }, community.GetActivityDatas(eve.Id, 0, 10).Select(a => a.Id));
        }

        [Fact]
        public void AlreadyWatchedMovie_GivesTheUsersRoleNotes_WithoutACategoryNote()
        {
            var dan = TestData.NewUser("Dan");
            var movie = TestData.NewMovie();
            // The actor has a fresh link and no person record. Dan notes this role but notes no
            // category.
            movie.Actors.Add(new Actor { FullName = "Lee Roe", Link = "/persons/" + TestData.Key() });
            Container.Resolve<IMovieUpdater>().Update(movie);
            Container.Resolve<IMovieLikedUpdater>(new ParameterOverride("user", dan)).Update(ElementFilmType.AreadySeen.ToString(), movie);
            var role = Container.Resolve<IMovieElementNoter>(ElementNoterType.Actor.ToString(), new ParameterOverride("noter", dan.Id), new ParameterOverride("movieId", movie.Id))
                .Note(null, 4, "fine", movie.Actors[0].Link);

            var watched = Own(dan.Id, 0, 10).OfType<AddAsMovieAreadyWatchedResponse>().Single();

            // The already-watched response lists only the role note.
            Assert.Equal(role.Id, Assert.Single(watched.Notes).Id);
        }

        [Fact]
        public void GlobalFeed_GivesTheNewestActivitiesOfAllUsersFirst()
        {
            var cid = TestData.NewUser("Cid");
            var dan = TestData.NewUser("Dan");
            Container.Resolve<IEntityLiker>(EntityLikerType.Series.ToString()).Like(cid.Id, _d.Series.Id);
            var comment = Container.Resolve<IEntityCommentHandler>(EntityCommentHandlerType.Movie.ToString()).AddComment(dan.Id, _d.Movie.Id, "Seen it twice");
            var builder = Container.Resolve<IAllUserActivitiesBuilder>(Logger);

            // The two newest activities of all users are Dan's comment and then Cid's like, since
            // they were made after everything else.
            var feed = builder.GetActivityResponses(0, 2);

            Assert.Equal(new[] { dan.Id, cid.Id }, feed.Select(a => a.UserId));
            Assert.Equal(comment.Id, Assert.IsType<CommentOnMovieResponse>(feed[0]).Comment.Id);
            Assert.Equal(_d.Series.Id, Assert.IsType<LikeOnSeriesResponse>(feed[1]).Series.Id);
            // Start 1 with size 1 gives the second of them.
            Assert.Equal(feed[1].Id, builder.GetActivityResponses(1, 1).Single().Id);
        }

        [Fact]
        public void OneActivity_IsLookedUpAmongTheUsersOwnOnly()
        {
            var builder = Container.Resolve<IUserActivityBuilder>(Logger);
            var annsActivity = _d.Feed[0].Id;

            // Ann's activity is not found under Bob, while an unknown user gives
            // UserNotExistException instead.
            Assert.Throws<ActivityNotExistException>(() => builder.GetActivityResponse(_d.Bob.Id, annsActivity));
            Assert.Throws<UserNotExistException>(() => builder.GetActivityResponse(ObjectId.GenerateNewId().ToString(), annsActivity));
        }

        [Fact]
        public void MovieComments_GivesOnlyTheUsersDirectCommentsOnThatMovie()
        {
            var builder = Container.Resolve<IMovieCommentActivitiesBuilder>(Logger);

            // Ann's reply to Bob's comment is not a direct comment, so only her CommentOnMovie
            // comes back.
            var comments = builder.GetActivities(_d.Ann.Id, _d.Movie.Id, 0, 10);

            Check(T.CommentOnMovie, Assert.Single(comments));
            Assert.Empty(builder.GetActivities(_d.Ann.Id, TestData.NewMovie().Id, 0, 10));
            // For Bob, the single direct comment is the one Ann replied to.
            Assert.Equal(_d.Parent[T.ReactionOnCommentMovie], ((CommentOnMovieResponse)builder.GetActivities(_d.Bob.Id, _d.Movie.Id, 0, 10).Single()).Comment.Id);
            // An unknown user id throws ArgumentNullException here as well.
            Assert.Throws<ArgumentNullException>(() => builder.GetActivities(ObjectId.GenerateNewId().ToString(), _d.Movie.Id, 0, 10));
        }
    }
}
