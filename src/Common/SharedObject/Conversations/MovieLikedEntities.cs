/*
 * Holds a user's liked movies and a counter of how often the favorite-movies question was asked.
 * Queries filter entries by degree or by a pattern string compared with ElementFilmType names. The
 * counter decides whether the question is still open, so each ask must call the increment method
 * before the checks reflect it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MoreLinq;

namespace Common.SharedObject.Conversations
{
    [Serializable, DataContract]
    public class MovieLikedEntities : ElementsSystemLikedBase, IRelaunchableElement
    {
        public MovieLikedEntities()
        {
            Elements = new List<MovieLiked>();
        }

        public MovieLikedEntities(UserConversations parent) : this()
        {
            Parent = parent;
        }

        /// <summary>
        /// Not serialized, so after deserialization this stays null until it is assigned again.
        /// </summary>
        [IgnoreDataMember]
        public UserConversations Parent { get; set; }

        [DataMember]
        public List<MovieLiked> Elements { get; set; }

        public List<string> GetLinks(int degree = -1)
        {
            // The default degree of -1 keeps every movie; any other value keeps only degrees at or
            // above it. Links are returned, or an empty list when nothing qualifies.
            var innerMovies = (from a in Elements where degree == -1 || a.Degree >= degree select a).ToList();

            var list = new List<string>();
            if (innerMovies.Any())
            {
                list = (from a in innerMovies select a.Movie.Link).ToList();
            }

            return list;
        }

        public bool HasLastElements(int count, ElementFilmType type)
        {
            // True when the last count entries all carry the given pattern. With fewer than count
            // entries, all of them are checked; an empty list gives false.
            return Elements.Any() && Elements.TakeLast(count).All(a => a.Pattern == type.ToString());
        }

        [DataMember]
        public int FavoritesMoviesQuestionCount { get; set; }

        public void IncreaseFavoritesMoviesQuestionCount()
        {
            FavoritesMoviesQuestionCount++;
        }

        /// <summary>
        /// Closed once the count passes 3, that is from the fourth increment on.
        /// </summary>
        public bool FavoritesMoviesQuestionIsClosed()
        {
            return FavoritesMoviesQuestionCount > 3;
        }

        public bool FavoritesMoviesQuestionAreadyAsked()
        {
            return FavoritesMoviesQuestionCount > 0;
        }

        public List<MovieLiked> GetFavoritesMovies()
        {
            // A movie counts as a favorite if its current pattern or any past status was favorite;
            // the most recently updated come first.
            return Elements.Where(a => a.Pattern == ElementFilmType.AlreadySeenAndMyFavorite.ToString() || a.StatusHistoricalItems.Any(b => b.Pattern == ElementFilmType.AlreadySeenAndMyFavorite.ToString())).OrderByDescending(a => a.UpdatedDate).ToList();
        }

        public IEnumerable<MovieLiked> GetMoviesToWatch()
        {
            return Elements.Where(a => a.Pattern == ElementFilmType.MustToSee.ToString()).ToList();
        }

        public void RemoveElement(MovieLiked element)
        {
            // Matches by link, so every entry sharing that link is removed, not just the given
            // instance.
            Elements.RemoveAll(a => a.GetLink() == element.GetLink());
        }

        public bool ToRePushAsk()
        {
            // Example: counts 1 to 3 give true; 0 (never asked) or 4 and above (closed) give
            // false.
            return FavoritesMoviesQuestionAreadyAsked() && !FavoritesMoviesQuestionIsClosed();
        }
    }
}
