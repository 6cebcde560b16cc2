/*
 * Turns a base ActivityData into a typed record of a comment on a critic, choosing the subtype
 * from type. The same filmId lands in MovieId for Movie or in SeriesId for Series, and the other
 * fields are copied unchanged. The caller supplies the base element, normally a fresh activity for
 * the user. Any other enum value throws.
 */
using Common.SharedObject.Conversations;
using System;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities.Critics
{
    public class CommentOnCriticFilmFactory : ICommentOnCriticFilmFactory
    {
        public ActivityData CreateData(ActivityData element, Guid criticId, string filmId, string userCritic, Guid commentId, string commentatorId, CommentOnCriticFilmType type)
        {
            switch (type)
            {
                case CommentOnCriticFilmType.Movie:
                    return new CommentOnCriticMovieData(element)
                    {
                        CriticId = criticId,
                        MovieId = filmId,
                        CommentatorId = commentatorId,
                        CommentId = commentId,
                        UserCritic = userCritic
                    };
                case CommentOnCriticFilmType.Series:
                    return new CommentOnCriticSeriesData(element)
                    {
                        CriticId = criticId,
                        SeriesId = filmId,
                        CommentatorId = commentatorId,
                        CommentId = commentId,
                        UserCritic = userCritic
                    };
                // Reached by any value other than Movie or Series, including an integer cast to
                // the enum; the exception message is just the parameter name "type".
                default:
                    throw new InvalidOperationException(nameof(type));
            }
        }
    }
}
