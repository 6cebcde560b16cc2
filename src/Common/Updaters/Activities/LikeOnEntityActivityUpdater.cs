/*
 * Records likes on entities addressed by a single id: movies, series and news. The abstract base
 * fixes the Add flow: a subclass builds the activity in GetActivity, then the inherited
 * Add(ActivityData) takes it. Each subclass also reports its entity type through GetEntityType and
 * maps the generic entityId onto its own id property. A new kind of entity needs one subclass that
 * implements both overrides.
 */
using Common.SharedObject.Conversations;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public abstract class LikeOnEntityActivityUpdater : LikeOnItemActivityUpdater, ILikeOnEntityActivityUpdater
    {
        /// <summary>
        /// Must return a new activity with the entity id and liker filled in; Add passes the result
        /// on without checking it.
        /// </summary>
        protected abstract ActivityData GetActivity(string entityId, string likerId);

        protected LikeOnEntityActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        public void Add(string entityId, string likerId)
        {
            var activity = GetActivity(entityId, likerId);
            Add(activity);
        }
    }

    public class LikeOnMovieActivityUpdater : LikeOnEntityActivityUpdater
    {
        public LikeOnMovieActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        /// <summary>
        /// Gives the inherited logic the movie entity type.
        /// </summary>
        protected override LikeOnEnityActivityType GetEntityType()
        {
            return LikeOnEnityActivityType.Movies;
        }

        protected override ActivityData GetActivity(string entityId, string likerId)
        {
            // The generic entityId becomes MovieId, so callers must pass a movie id to this
            // updater.
            return new LikeOnMovieData(ActivityFactory.Create(User.Id))
            {
                MovieId = entityId,
                LikerId = likerId
            };
        }
    }

    public class LikeOnSeriesActivityUpdater : LikeOnEntityActivityUpdater
    {
        public LikeOnSeriesActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        protected override LikeOnEnityActivityType GetEntityType()
        {
            return LikeOnEnityActivityType.Series;
        }

        protected override ActivityData GetActivity(string entityId, string likerId)
        {
            // Here entityId is stored as SeriesId.
            return new LikeOnSeriesData(ActivityFactory.Create(User.Id))
            {
                SeriesId = entityId,
                LikerId = likerId
            };
        }
    }

    public class LikeOnNewsActivityUpdater : LikeOnEntityActivityUpdater
    {
        public LikeOnNewsActivityUpdater(UserConversations user)
            : base(user)
        {
        }

        protected override LikeOnEnityActivityType GetEntityType()
        {
            return LikeOnEnityActivityType.News;
        }

        protected override ActivityData GetActivity(string entityId, string likerId)
        {
            // Here entityId is stored as NewsId.
            return new LikeOnNewsData(ActivityFactory.Create(User.Id))
            {
                NewsId = entityId,
                LikerId = likerId
            };
        }
    }
}
