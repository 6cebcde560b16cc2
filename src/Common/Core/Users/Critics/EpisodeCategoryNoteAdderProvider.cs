/*
 * Gets the episode's local critic element for one evaluation type, creating the
 * FilmLikedEvaluatePack and its Elements list when missing and adding a new element from
 * IFilmItemLikedFactory when no element of that type exists.
 */
using System.Linq;
using Common.Containers;
using Common.Factories;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Unity;

namespace Common.Core.Users.Critics
{
    public class EpisodeCategoryNoteAdderProvider : IAdderProvider, IEpisodeCategoryNoteAdderProvider
    {
        public FilmItemLiked GetItem(EpisodeLiked episode, SharedObject.EvaluateElementType type)
        {
            // Matching is by Type alone, so repeated calls for one type reuse the first element
            // found.
            var critic = episode.LocalCritics?.Elements?.FirstOrDefault(a => a.Type == type);
            if (critic == null)
            {
                episode.LocalCritics = episode.LocalCritics ?? new FilmLikedEvaluatePack();
                episode.LocalCritics.Elements = episode.LocalCritics.Elements ?? new System.Collections.Generic.List<FilmItemLiked>();
                critic = Container.Resolve<IFilmItemLikedFactory>().Create(type);
                episode.LocalCritics.Elements.Add(critic);
            }
            return critic;
        }
    }
}
