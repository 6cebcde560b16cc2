/*
 * Reads the global note from an item's local critics, giving 0 when there are none; a null input
 * throws.
 */
using System;
using Common.SharedObject.Conversations;

namespace Common.SharedObject.Cinemas
{
	public class GlobalNoteProvider : IGlobalNoteProvider
	{
		public double GetGlobalNote(IFilmNotable input)
		{
			if (input == null)
				throw new ArgumentNullException("input");

			return input.LocalCritics?.GetGlobalNote() ?? 0;
		}
	}
}
