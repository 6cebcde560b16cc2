/*
 * Computes a double global note from anything that implements IFilmNotable.
 */
using Common.SharedObject.Conversations;

namespace Common.SharedObject.Cinemas
{
    public interface IGlobalNoteProvider
    {
        double GetGlobalNote(IFilmNotable input);
    }
}
