/*
 * Uses the same video rule as MovieDataReducer but keeps LocalCritics and every actor, and sets no
 * Directors. Actors and the fallback Videos list are the input's own instances, not copies.
 */
using Common.SharedObject.Cinemas;
using System;
using System.Linq;
using Common.SharedObject;

namespace Common.Core.Activities.Reducers
{
	public class MovieWithNoteDataReducer : IMovieDataReducer
	{
		public Cinema GetMovie(Cinema movie)
		{
			var videos = movie.Videos.Where(a => a.Link.ToLower().Contains("youtube")).ToList();
			if (videos.Count == 0) { videos = movie.Videos; }

			return new Cinema
				{
					Id = movie.Id,
					Name = movie.Name,
					Link = movie.Link,
					Photo = movie.Photo,
					SeanceNumber = movie.SeanceNumber,
					Videos = videos,
					ReleaseDate = movie.ReleaseDate,
					LocalCritics = movie.LocalCritics,
					Actors = movie.Actors
				};
		}
	}
}
