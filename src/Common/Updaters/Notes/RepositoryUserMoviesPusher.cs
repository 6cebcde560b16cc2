/*
 * Adds a MovieLiked entry to a user's movie list unless one with the same link and pattern is
 * already there, and can remove it again.
 */
using System.Linq;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class RepositoryUserMoviesPusher : RepositoryPusher
    {
        private readonly MovieLiked _movieLiked;

        public RepositoryUserMoviesPusher(UserConversations user, MovieLiked movieLiked) : base(user, movieLiked)
        {
            _movieLiked = movieLiked;
        }

        /// <summary>
        /// The condition is the exact negation of AreadyExist: an entry with the same link but a
        /// different pattern is still added. Nothing is saved when a match exists.
        /// </summary>
        public override void Push()
        {
            if (User.Movies.Elements.All(a => a.GetLink() != _movieLiked.GetLink() || a.Pattern != _movieLiked.Pattern))
            {
                User.Movies.Elements.Add(_movieLiked);
                Commit();
            }
        }

        public override void Update()
        {
        }

        public override bool AreadyExist()
        {
            return User.Movies.Elements.Any(a => a.GetLink() == _movieLiked.GetLink() && a.Pattern == _movieLiked.Pattern);
        }

        public override void Remove()
        {
            User.Movies.RemoveElement(_movieLiked);
            Commit();
        }
    }
}
