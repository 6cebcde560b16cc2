/*
 * Assembles a movie's suggestion view for one user: basic movie fields, the user's matching tags
 * and the other tags, actors, top awards and VOD offers. Each piece comes from a helper resolved
 * at construction, and the model is filled in steps because some parts depend on earlier ones.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Users.Suggestions.Movies.Models;
using Common.Factories;
using Common.SharedObject.Award;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Suggestions.Movies.FavoritesActors;
using Evrifen.Service.Utilities;
using MoreLinq;
using Unity;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class SuggestedUserMovieBuilder : ISuggestedUserMovieBuilder
    {
        private readonly IUserTagsBuilder _userTagsBuilder;
        private readonly INoUserTagsBuilder _noUserTagsBuilder;
        private readonly ISuggestedActorsBuilder _suggestedActorsBuilder;
        private readonly ISuggestedAwardsProvider _suggestedAwardsProvider;
        private readonly IPersonsPhotoFixer _personsPhotoFixer;
        private readonly IVodWithImageFactory _vodWithImageFactory;

        public SuggestedUserMovieBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _userTagsBuilder = container.Resolve<IUserTagsBuilder>();
            _noUserTagsBuilder = container.Resolve<INoUserTagsBuilder>();
            _suggestedActorsBuilder = container.Resolve<ISuggestedActorsBuilder>();
            _suggestedAwardsProvider = container.Resolve<ISuggestedAwardsProvider>();
            _personsPhotoFixer = container.Resolve<IPersonsPhotoFixer>();
            _vodWithImageFactory = container.Resolve<IVodWithImageFactory>();
        }
        
        public SuggestedUserMovieModel Build(UserConversations user, Common.SharedObject.Cinemas.Cinema movie)
        {
            #region Check input

            if (user == null)
                throw new ArgumentNullException("user");
            if (movie == null)
                throw new ArgumentNullException("movie");

            #endregion
            
            var model = new SuggestedUserMovieModel
            {
                Id = movie.Id,
                Name = movie.Name,
                Image = movie.GetImage(),
                ReleaseDate = movie.ReleaseDate,
                Categories = movie.GetCategories(),
                UserTags = _userTagsBuilder.GetUserTags(user, movie),
                ExternalNotes =
                    SharedObject.ExternalNotes.ExternalNoteClassifier.GetExternalNotesClassified(movie.ExternalNotes),
                Videos = movie.Videos
            };
            // OthersTags is computed from the UserTags already filled in, so it must run after the
            // initializer.
            model.OthersTags = _noUserTagsBuilder.GetUserTags(model.UserTags, movie);
            model.Actors =
                _suggestedActorsBuilder.GetActors(user, movie).Select(a => a as ActorWithMovieLiked).ToList();
            // Suggested actors stay first; the movie's cast is appended after them, skipping any
            // actor whose Link is already in the list.
            movie.Actors.ForEach(actor =>
            {
                if (model.Actors.Any(b => b.Actor.Link == actor.Link))
                    return;
                model.Actors.Add(new ActorWithMovieLiked(actor));
            });

            // Photo fixing runs over suggested and cast actors together.
            _personsPhotoFixer.Fix(model.Actors.Select(a => a.Actor));
            // Awards with no name are dropped, DistinctBy keeps the first award for each name,
            // only those implementing IPertinence remain, and they are sorted by pertinence,
            // highest first.
            var awards = movie.Awards.Where(a => a != null && !a.Name.IsNullOrEmpty())
                .DistinctBy(a => a.Name)
                .OfType<IPertinence>()
                .OrderByDescending(a => a.GetPertinence());
            // Only the three most pertinent go to the provider; for example, five named awards
            // where two share a name leave four, and the top three are passed.
            model.Awards = _suggestedAwardsProvider.GetAwards(awards.Take(3).Cast<AwardForFilm>());
            // When the movie has no Vods, the model's Vods keeps its default value.
            if (movie.Vods != null)
                model.Vods = movie.Vods.Select(a => _vodWithImageFactory.Create(a)).ToList();
            return model;
        }
    }
}
