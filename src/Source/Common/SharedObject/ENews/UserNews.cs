using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject.Conversations;
using Common.Suggestions.Movies.FavoritesActors;

namespace Common.SharedObject.ENews
{
    /// <summary>A news as shown to a user, with the user's favorite movies and actors it mentions.</summary>
    [Serializable]
    [DataContract]
    public class UserNews : News
    {
        public UserNews()
        {
            FavoritesMovies = new List<string>();
            FavoritesActors = new List<ActorWithMovieLiked>();
        }

        public UserNews(News news) : this()
        {
            if (news == null)
            {
                throw new ArgumentNullException(nameof(news));
            }

            Id = news.Id;
            Title = news.Title;
            Content = news.Content;
            Link = news.Link;
            Date = news.Date;
            Images = news.Images;
            Provider = news.Provider;
            Movies = news.Movies;
            Persons = news.Persons;
            Comments = news.Comments;
            Likes = news.Likes;
        }

        /// <summary>The ids of the mentioned movies that the user has seen and likes.</summary>
        [DataMember]
        public List<string> FavoritesMovies { get; set; }

        [DataMember]
        public List<ActorWithMovieLiked> FavoritesActors { get; set; }

        [DataMember]
        public string ProviderLogo { get; set; }
    }
}
