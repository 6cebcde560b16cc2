/*
 * Collects the actors who appear in a set of movies and ranks them by how many distinct movies
 * each appears in. For each actor it keeps those movies' details and the role pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Suggestions.Movies.FavoritesActors
{
    public class FavoritesActorsBuider : IFavoritesActorsBuider
    {
        public IEnumerable<IActorWithMovieLiked> GetActors(IEnumerable<IMovieLinkable> movies)
        {
            if (movies == null)
                throw new ArgumentNullException("movies");

            var actors = new Dictionary<string, ActorWithMovieLiked>();
            foreach (var movie in movies.Where(a => a != null))
            {
                var roles = movie.GetRoles();
                if (roles == null)
                    continue;

                foreach (var role in roles.Where(a => a?.Actor != null))
                {
                    // Actors are keyed by id, falling back to their link; an actor with neither is
                    // skipped.
                    var key = !string.IsNullOrEmpty(role.Actor.Id) ? role.Actor.Id : role.Actor.GetLink();
                    if (string.IsNullOrEmpty(key))
                        continue;

                    ActorWithMovieLiked actor;
                    if (!actors.TryGetValue(key, out actor))
                    {
                        actor = new ActorWithMovieLiked(role.Actor);
                        actors.Add(key, actor);
                    }

                    // A movie is listed once per actor, even when the actor has several roles in
                    // it, and the first role's pattern is the one kept.
                    if (actor.Movies.All(a => a.MovieLink != movie.GetLink()))
                    {
                        actor.Movies.Add(new ActorWithMovieLikedItem
                        {
                            MovieId = movie.GetId(),
                            MovieLink = movie.GetLink(),
                            MovieName = movie.Movie?.Name,
                            Pattern = role.Pattern
                        });
                    }
                }
            }

            // For example, an actor found in three of the movies comes before one found in two.
            return actors.Values.OrderByDescending(a => a.Movies.Count).ToList();
        }
    }
}
