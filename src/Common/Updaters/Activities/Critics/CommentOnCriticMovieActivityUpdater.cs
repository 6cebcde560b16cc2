/*
 * Records a comment on a movie critic as an activity of the constructor's user. On each call it
 * resolves the comment-on-critic factory from the container and builds the data from a fresh
 * activity for the user's id. It then passes that data to the inherited Add.
 */
using Common.SharedObject.Conversations;
using System;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using MoreLinq;
using Unity;

namespace Common.Updaters.Activities.Critics
{
    public class CommentOnCriticMovieActivityUpdater : CommentActivityUpdater, ICommentOnCriticMovieActivityUpdater
    {
        public CommentOnCriticMovieActivityUpdater(UserConversations user) : base(user)
        {
        }

        public void Add(Guid criticId, string filmId, string userCritic, Guid commentId, string commentatorId, CommentOnCriticFilmType type)
        {
            var data = Container.Resolve<ICommentOnCriticFilmFactory>().CreateData(ActivityFactory.Create(User.Id), criticId, filmId, userCritic, commentId, commentatorId, type);
            Add(data);
        }
    }
}
