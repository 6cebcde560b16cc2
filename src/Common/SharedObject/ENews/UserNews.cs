/*
 * News extended with a user's favorite movies, favorite actors and a provider logo. The copying
 * constructor carries over every News field, and its lists are shared with the source, not cloned.
 * The favorites lists start empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject.Conversations;
using Common.Suggestions.Movies.FavoritesActors;

namespace Common.SharedObject.ENews
{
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

            // Every list here is assigned by reference, replacing the empty lists created through
            // this(), so changes are shared with the source news.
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

        [DataMember]
        public List<string> FavoritesMovies { get; set; }

        [DataMember]
        public List<ActorWithMovieLiked> FavoritesActors { get; set; }

        [DataMember]
        public string ProviderLogo { get; set; }
    }
}
