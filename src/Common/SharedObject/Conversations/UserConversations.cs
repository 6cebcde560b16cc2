/*
 * The stored user profile: identity and credentials, external logins, contacts, subscriptions,
 * liked movies and series, liked categories and tags, reminders and activities. The default
 * constructor gives every collection an empty container, and the credentials constructor also
 * builds the display name. The movie queries all check HasMovies first, so a missing Movies
 * container or list yields an empty result or null rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.Core.Activities.BulkLoaders;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations.Contacts;
using Common.SharedObject.Conversations.Subscribtions;
using Common.Suggestions.Movies.FavoritesActors;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.Conversations
{
    [Serializable, DataContract]
    [BsonIgnoreExtraElements]
    public class UserConversations : Data, IUserSuggestable, IActivityEntityItem
    {
        public UserConversations()
        {
            Activities = new List<ActivityData>();
            Movies = new MovieLikedEntities();
            Series = new SeriesLikedEntities();
            CategoriesLikedForMovies = new ElementLikedEntities();
            TagsLikedForMovies = new ElementLikedEntities();
            MoviesToRemind = new List<UserMovieToRemindModel>();
            Contacts = new UserContactsSystem();
            Subscribtions = new UserSubscribtions();
        }

        public UserConversations(string firstName, string lastName, string email, byte[] passwordHash, byte[] passwordSalt)
            : this()
        {
            FirstName = firstName;
            LastName = lastName;
            // Blank parts are skipped: ("Ana","Lee") gives "Ana Lee", ("Ana"," ") gives "Ana", and
            // two blanks give "".
            Name = string.Join(" ", new[] { firstName, lastName }.Where(a => !string.IsNullOrWhiteSpace(a)));
            Email = email;
            PasswordHash = passwordHash;
            PasswordSalt = passwordSalt;
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string Photo { get; set; }

        /// <summary>
        /// Has no DataMember, so data contracts leave it out, but it has no BsonIgnore and is still
        /// stored in MongoDB.
        /// </summary>
        public byte[] PasswordHash { get; set; }

        public byte[] PasswordSalt { get; set; }

        [DataMember]
        public ExternalAuthentications Authentications { get; set; }

        [DataMember]
        public UserContactsSystem Contacts { get; set; }

        [DataMember]
        public UserSubscribtions Subscribtions { get; set; }

        [DataMember]
        public MovieLikedEntities Movies { get; set; }

        [DataMember]
        public SeriesLikedEntities Series { get; set; }

        [DataMember]
        public ElementLikedEntities CategoriesLikedForMovies { get; set; }

        [DataMember]
        public ElementLikedEntities TagsLikedForMovies { get; set; }

        [DataMember]
        public List<UserMovieToRemindModel> MoviesToRemind { get; set; }

        [DataMember]
        public List<ActivityData> Activities { get; set; }

        public bool HasMovies()
        {
            return Movies?.Elements != null && Movies.Elements.Any();
        }

        public string GetLastMovieLink()
        {
            // Takes the last entry in list order.
            return HasMovies() ? Movies.Elements.Last().GetLink() : null;
        }

        public bool AreadySuggested(string link)
        {
            // Matches links with exact string equality and skips null entries.
            return HasMovies() && Movies.Elements.Any(a => a != null && a.GetLink() == link);
        }

        public IElementsSystemLiked GetTagsLiked()
        {
            return TagsLikedForMovies;
        }

        public IElementsSystemLiked GetCategoriesLiked()
        {
            return CategoriesLikedForMovies;
        }

        /// <summary>
        /// Movies whose current pattern is <paramref name="type"/>; a favorite movie stays favorite
        /// even when its pattern changed afterwards.
        /// </summary>
        public IList<IMovieLinkable> GetMovies(ElementFilmType type)
        {
            if (!HasMovies())
                return new List<IMovieLinkable>();

            // Favorites come from the container's own favorites logic. Every other type matches
            // entries whose Pattern equals the enum name exactly.
            var movies = type == ElementFilmType.AlreadySeenAndMyFavorite
                ? Movies.GetFavoritesMovies()
                : Movies.Elements.Where(a => a != null && a.Pattern == type.ToString()).ToList();

            // Each entry must implement IMovieLinkable, or Cast throws.
            return movies.Cast<IMovieLinkable>().ToList();
        }

        public IList<IMovieLinkable> GetMovies()
        {
            if (!HasMovies())
                return new List<IMovieLinkable>();

            return Movies.Elements.Where(a => a != null).Cast<IMovieLinkable>().ToList();
        }

        public IEnumerable<IActorLiked> GetFavoritesActors()
        {
            // Favorite actors are derived only from movies in the AlreadySeenAndMyFavorite set.
            return new FavoritesActorsBuider().GetActors(GetMovies(ElementFilmType.AlreadySeenAndMyFavorite));
        }

        public List<string> GetTagsNames(int limit = -1)
        {
            var elements = new List<ElementLiked>();
            if (CategoriesLikedForMovies?.Elements != null)
                elements.AddRange(CategoriesLikedForMovies.Elements);
            if (TagsLikedForMovies?.Elements != null)
                elements.AddRange(TagsLikedForMovies.Elements);

            // Categories and tags are merged, and only entries with a positive degree and a name
            // are kept. They are sorted by degree and then by newest update, with a null date
            // sorting last. Distinct ignores case and keeps the highest-ranked spelling. For
            // example, Drama(3) and drama(5) give ["drama"].
            var names = elements
                .Where(a => a != null && a.Degree > 0 && !string.IsNullOrEmpty(a.Name))
                .OrderByDescending(a => a.Degree)
                .ThenByDescending(a => a.UpdatedDate)
                .Select(a => a.Name)
                .Distinct(StringComparer.CurrentCultureIgnoreCase);

            // A negative limit returns every name, and 0 returns an empty list.
            return (limit < 0 ? names : names.Take(limit)).ToList();
        }
    }
}
