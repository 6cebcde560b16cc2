/*
 * Keeps a user's contact ids, invitations, and records of movies shared with or notified to other
 * users. Each Add method recreates its list if it is null, because data-contract deserialization
 * does not run the constructor. It then appends without checking for duplicates, so repeats are
 * only avoided when the matching Aready… check runs first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [Serializable, DataContract]
    public class UserContactsSystem
    {
        public UserContactsSystem()
        {
            Users = new List<string>();
            InvitedUsers = new List<UserInvitedItem>();
            SharedMovies = new List<UserPropagatedItem>();
            NotifiedMovies = new List<UserPropagatedItem>();
        }

        [DataMember]
        public List<string> Users { get; set; }

        [DataMember]
        public List<UserInvitedItem> InvitedUsers { get; set; }

        [DataMember]
        public List<UserPropagatedItem> SharedMovies { get; set; }

        [DataMember]
        public List<UserPropagatedItem> NotifiedMovies { get; set; }

        public bool AreadySharedMovie(string userId, string movieUrl)
        {
            return Contains(SharedMovies, userId, movieUrl);
        }

        public void AddSharedMovies(string userId, string movieUrl, UserPropagatedItemState state)
        {
            if (SharedMovies == null)
                SharedMovies = new List<UserPropagatedItem>();
            SharedMovies.Add(new UserPropagatedItem { UserId = userId, MovieUrl = movieUrl, State = state });
        }

        public bool AreadyNotifiedMovie(string userId, string movieUrl)
        {
            return Contains(NotifiedMovies, userId, movieUrl);
        }

        public void AddNotifiedMovie(string userId, string movieUrl, UserPropagatedItemState state)
        {
            if (NotifiedMovies == null)
                NotifiedMovies = new List<UserPropagatedItem>();
            NotifiedMovies.Add(new UserPropagatedItem { UserId = userId, MovieUrl = movieUrl, State = state });
        }

        /// <summary>
        /// Both ids are compared with exact, case-sensitive equality, and a null list or entry
        /// never matches. For example, ("u1","/m/5") does not match a stored ("u1","/M/5").
        /// </summary>
        private static bool Contains(IEnumerable<UserPropagatedItem> items, string userId, string movieUrl)
        {
            return items != null && items.Any(a => a != null && a.UserId == userId && a.MovieUrl == movieUrl);
        }
    }
}
