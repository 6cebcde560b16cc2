using System;
using Common.SharedObject.Conversations;

namespace Common.SharedObject.Cinemas
{
	public class GlobalNoteProvider : IGlobalNoteProvider
	{
		/// <summary>The mean of the notes that the user gave to the categories of the film, 0 when there is none.</summary>
		public double GetGlobalNote(IFilmNotable input)
		{
			if (input == null)
				throw new ArgumentNullException("input");

			return input.LocalCritics?.GetGlobalNote() ?? 0;
		}
	}
}
