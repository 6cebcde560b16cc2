/*
 * Exceptions raised when a lookup finds nothing: each subclass passes a fixed entity label to the
 * abstract base, and the base builds the message from that label and the keys. A caller can catch
 * EntityNotExistException to handle every kind of missing entity in one place.
 */
using System;

namespace Common.Exceptions
{
    public abstract class EntityNotExistException : Exception
    {
        /// <summary>
        /// The keys are joined with "/", so ("Movie", "42", "fr") gives "Movie does not exist:
        /// 42/fr"; with no keys the message ends right after the colon and space.
        /// </summary>
        protected EntityNotExistException(string entity, params object[] keys)
            : base($"{entity} does not exist: {string.Join("/", keys)}")
        {
        }
    }

    public class UserNotExistException : EntityNotExistException
    {
        public UserNotExistException(params object[] keys) : base("User", keys) { }
    }

    public class MovieNotExistException : EntityNotExistException
    {
        public MovieNotExistException(params object[] keys) : base("Movie", keys) { }
    }

    /// <summary>
    /// The class name is kept as spelled, and throwers such as the series provider code refer to it
    /// by that name.
    /// </summary>
    public class SeriesNotExistExeption : EntityNotExistException
    {
        public SeriesNotExistExeption(params object[] keys) : base("Series", keys) { }
    }

    public class SeasonNotExistException : EntityNotExistException
    {
        public SeasonNotExistException(params object[] keys) : base("Season", keys) { }
    }

    public class EpisodeNotExistException : EntityNotExistException
    {
        public EpisodeNotExistException(params object[] keys) : base("Episode", keys) { }
    }

    public class EpisodeLikedNotExistException : EntityNotExistException
    {
        /// <summary>
        /// The label has two words, giving messages such as "Liked episode does not exist: 7".
        /// </summary>
        public EpisodeLikedNotExistException(params object[] keys) : base("Liked episode", keys) { }
    }

    public class NewsNotExistException : EntityNotExistException
    {
        public NewsNotExistException(params object[] keys) : base("News", keys) { }
    }

    public class PersonNotExistException : EntityNotExistException
    {
        public PersonNotExistException(params object[] keys) : base("Person", keys) { }
    }

    public class ActivityNotExistException : EntityNotExistException
    {
        public ActivityNotExistException(params object[] keys) : base("Activity", keys) { }
    }
}
