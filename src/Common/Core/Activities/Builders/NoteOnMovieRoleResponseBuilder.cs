/*
 * Builds the response for a note-on-movie-role activity. It loads the movie and the noting user,
 * locates the rated entry in the movie's actor list by the role note, and returns that entry with
 * the movie and the reduced user. It mirrors the episode-role builder but has no role-note
 * existence check and no photos, so a missing role entry throws instead of returning null.
 */
using System;
using System.Collections.Generic;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Factories;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Core.Activities.Builders
{
    public class NoteOnMovieRoleResponseBuilder : ActivityResponseBuilder
    {
        public NoteOnMovieRoleResponseBuilder(NLog.ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = ActivityData as NoteOnMovieRoleData;
            if (localActivity == null)
                throw new InvalidCastException("ActivityData");

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();

            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (movie == null)
                throw new Exception($@"movie with {localActivity.MovieId} does longer exist");

            var roleNoter = userLoader.GetEntityItem(localActivity.RoleNoterId) as UserConversations;
            if (roleNoter == null)
                throw new Exception($@"user with {localActivity.RoleNoterId} does longer exist");
            
            // The role note value is the lookup key, and the item found is placed in the response
            // as is, not passed through a factory like the category notes.
            var roleItem = Container.Resolve<IEvaluatedRoleFinder>().Find(movie.Actors, localActivity.RoleNote);
            if (roleItem == null)
                throw new Exception($@"user {localActivity.RoleNoterId} has not note on movie {localActivity.MovieId}");

            return new NoteOnMovieRoleResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieWithUserGlobalNoteBuilder.Create(movie, roleNoter),
                RoleNoter = UserDataReducer.GetUser(roleNoter),
                RoleNote = roleItem
            };
        }        
    }
}
