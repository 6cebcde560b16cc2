/*
 * Projects a movie into a MovieWithUserGlobalNote. When the user has liked that movie, it also
 * fills in the global note from the liked entry's local critics.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Note.Builders;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.SharedObject.Cinemas
{
	public class MovieWithUserGlobalNoteBuilder : IMovieWithUserGlobalNoteBuilder
	{
		private readonly IUnityContainer _container;

		public MovieWithUserGlobalNoteBuilder()
		{
			_container = UnityContainerCommon.GetContainer();
		}

		public MovieWithUserGlobalNote Create(ICinemaBase movie, UserConversations user)
		{
			if (movie == null)
			{
				throw new ArgumentNullException(nameof(movie));
			}

			if (user == null)
			{
				throw new ArgumentNullException(nameof(user));
			}

			// The user's data must pass the movie checker first, and a failure throws with the
			// checker's message.
			var checker = _container.Resolve<IItemLikedEntitiesChecker>(ItemLikedEntitiesCheckerType.Movie.ToString());

			if (!checker.IsValid(user))
			{
				throw new Exception(checker.GetMessage());
			}

			var result = new MovieWithUserGlobalNote
			{
				Id = movie.Id,
				Name = movie.Name,
				Link = movie.Link,
				Photo = movie.Photo,
				ReleaseDate = movie.ReleaseDate
			};

			// Matching is by link rather than id; without a match, GlobalNote keeps its default of
			// 0.
			var movieLiked = user.Movies.Elements.FirstOrDefault(a => a.GetLink() == movie.Link);

			if (movieLiked != null)
			{
				result.GlobalNote = _container.Resolve<IGlobalNoteProvider>().GetGlobalNote(movieLiked);
			}

			return result;
		}
	}
}
