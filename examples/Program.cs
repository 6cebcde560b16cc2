/*
 * Seeds one movie and two accounts, records a like, a comment and a reply to that comment, then
 * prints the first user's activity feed. Each service comes from the shared Unity container, and
 * the named ones are resolved by the string name of an enum value. The movie must be stored and
 * the accounts created before their Id values go to the liker and the comment handler, and the
 * feed is read only after every write has run.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Activities.Builders;
using Common.Core.Activities.Models;
using Common.Datas;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Accounts;
using Common.Updaters.Comments;
using Common.Updaters.Likers;
using Unity;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The first and second command-line arguments, when given, replace the default movie
            // name and comment text.
            var movieName = args.Length > 0 ? args[0] : "The Night Train";
            var commentText = args.Length > 1 ? args[1] : "A beautiful film.";
            var container = UnityContainerCommon.GetContainer();

            // The link holds a new GUID in "N" format (32 hex digits, no dashes), so repeated runs
            // do not reuse a link.
            var movie = new Cinema { Name = movieName, Link = "/movies/" + Guid.NewGuid().ToString("N"), ReleaseDate = DateTime.Today };
            MongoContext.Instance.CinemaFactory.Add(movie);

            // Each email also gets a new GUID, so running the example again creates distinct
            // accounts.
            var alice = new UserConversations { FirstName = "Alice", Name = "Alice Martin", Email = $"alice.{Guid.NewGuid():N}@mail.example" };
            var bob = new UserConversations { FirstName = "Bob", Name = "Bob Durand", Email = $"bob.{Guid.NewGuid():N}@mail.example" };
            // alice.Id and bob.Id are read only after these CreateAccount calls.
            container.Resolve<IAccountBuilder>().CreateAccount(alice);
            container.Resolve<IAccountBuilder>().CreateAccount(bob);

            container.Resolve<IEntityLiker>(EntityLikerType.Movie.ToString()).Like(alice.Id, movie.Id);
            var comments = container.Resolve<IEntityCommentHandler>(EntityCommentHandlerType.Movie.ToString());
            // The returned comment's Id is the parent the reply below is attached to.
            var comment = comments.AddComment(alice.Id, movie.Id, commentText);
            comments.AddCommentToComment(movie.Id, comment.Id, bob.Id, "I agree!");

            Console.WriteLine($"{alice.Name}'s activities:");
            var feed = container.Resolve<IUserActivitiesBuilder>(UserActivitiesBuilderType.UserOnly.ToString()).GetActivityDatas(alice.Id, 0, 10);
            // Null entries in the feed are skipped, so Describe never receives null.
            foreach (var activity in feed.Where(a => a != null))
            {
                // The date prints on a 24-hour clock, minutes included.
                Console.WriteLine($"- {activity.Date:yyyy-MM-dd HH:mm} {Describe(activity)}");
            }
        }

        /// <summary>
        /// Picks the text by the runtime type of the response; any other type prints only the name
        /// of its Type value.
        /// </summary>
        private static string Describe(ActivityResponse activity)
        {
            switch (activity)
            {
                case LikeOnMovieResponse like:
                    return $"{like.Liker.Name} likes {like.Movie.Name}";
                case CommentOnMovieResponse comment:
                    // The number in brackets is the count of replies under the comment, and the
                    // word "reply" is printed whatever that count is.
                    return $"{comment.Commentator.Name} commented on {comment.Movie.Name}: \"{comment.Comment.Comment}\" ({comment.Comment.Comments.Count} reply)";
                case ReactionOnCommentMovieResponse reaction:
                    return $"{reaction.Commentator.Name} replied to {reaction.CommentatorParentUser.Name} on {reaction.Movie.Name}: \"{reaction.Comment.Comment}\"";
                default:
                    return activity.Type.ToString();
            }
        }
    }
}
