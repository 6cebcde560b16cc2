/*
 * Builds a reduced episode view for one user, carrying the user's global note. The user's series
 * data is checked first, then a few display fields are copied, then the user's liked record for
 * the episode is found, and the note is computed from it. Every collaborator comes from the shared
 * Unity container.
 */
using System;
using System.Linq;
using Common.Core.Note.Builders;
using Common.Exceptions;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Unity;
using UnityContainerCommon = Common.Containers.UnityContainerCommon;

namespace Common.SharedObject.ESeries
{
    public class EpisodeWithGlobalNoteBuilder : IEpisodeWithGlobalNoteBuilder
    {
        private readonly IUnityContainer _container;

        public EpisodeWithGlobalNoteBuilder()
        {
            _container = UnityContainerCommon.GetContainer();
        }

        public EpisodeWithUserGlobalNote Build(string seriesId, string seasonId, Episode episode, UserConversations user)
        {
            if (episode == null)
            {
                throw new ArgumentNullException(nameof(episode));
            }

            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            // The checker is resolved by the registration name "Series". Its message describes the
            // first failed check and becomes the text of a plain Exception.
            var checker = _container.Resolve<IItemLikedEntitiesChecker>(ItemLikedEntitiesCheckerType.Series.ToString());

            if (!checker.IsValid(user))
            {
                throw new Exception(checker.GetMessage());
            }

            // Only these fields are copied. Photos keeps at most the first photo, and it stays
            // null when the source list is null.
            var result = new EpisodeWithUserGlobalNote
            {
                Id = episode.Id,
                Link = episode.Link,
                Name = episode.Name,
                Position = episode.Position,
                Photos = episode.Photos?.Take(1).ToList()
            };

            var episodeLiked = _container.Resolve<IEpisodeLikedFinder>().Find(user, seriesId, seasonId, episode.Id);

            // A missing liked record is an error here, not a zero note.
            if (episodeLiked == null)
            {
                throw new EpisodeLikedNotExistException(user.Id, seriesId, seasonId, episode.Id);
            }

            result.GlobalNote = _container.Resolve<IGlobalNoteProvider>().GetGlobalNote(episodeLiked);
            
            return result;
        }
    }
}
