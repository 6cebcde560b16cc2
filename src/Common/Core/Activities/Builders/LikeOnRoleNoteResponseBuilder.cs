/*
 * Builds the response for a like on a role note found among a movie's Actors, reading the activity
 * as LikeOnMovieRoleNoteData. The movie and the two users, the liker and the note author, come
 * from the bulk loaders. A missing movie, user or note throws; a missing like logs and returns
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Common.Datas.CollectionFactories.Activities;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class LikeOnRoleNoteResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnRoleNoteResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {

        }
        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();
            LikeOnMovieRoleNoteData localActivity;
            if ((localActivity = ActivityData as LikeOnMovieRoleNoteData) == null)
            {
                throw new InvalidCastException("ActivityData");
            }

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (movie == null)
            {
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            }
            var liker = userLoader.GetEntityItem(localActivity.LikerId) as UserConversations;
            if (liker == null)
            {
                throw new Exception($"user with {localActivity.LikerId} does longer exist");
            }
            // The same user loader serves both the liker and the note author, each looked up by
            // its own id.
            var roleNoter = userLoader.GetEntityItem(localActivity.RoleNoterId) as UserConversations;
            if (roleNoter == null)
            {
                throw new Exception($"user with {localActivity.RoleNoterId} does longer exist");
            }
            // The finder is resolved per call and searches Actors for the RoleNote value stored on
            // the activity.
            var roleNote = Container.Resolve<IEvaluatedRoleFinder>().Find(movie.Actors, localActivity.RoleNote);
            if (roleNote == null)
            {
                throw new Exception($"user {localActivity.RoleNoterId} has not note on movie {localActivity.MovieId}");
            }
            // The like is matched on LikerId only, so LikeId is used only in the error message
            // below.
            var like = roleNote.Likes.FirstOrDefault(a => a.Liker == localActivity.LikerId);
            if (like != null)
            {
                // The role note is returned as found, without conversion through a factory, and
                // the movie carries the note author's global note.
                return new LikeOnRoleNoteResponse(ActivityResponseFactory.Create(localActivity))
                {
                    Liker = UserDataReducer.GetUser(liker),
                    Movie = MovieWithUserGlobalNoteBuilder.Create(movie, roleNoter),
                    RoleNoter = UserDataReducer.GetUser(roleNoter),
                    Like = like,
                    RoleNote = roleNote
                };
            }
            Logger.Error($"activity with {localActivity.LikeId} exist but related like does longer exist");
            return null;
        }
    }
}
