/*
 * Exposes a movie's name, link, categories and tags, plus yes-or-no checks on promotional photo,
 * projection, a minimum spectator note and an actor link.
 */
using System.Collections.Generic;

namespace Common.SharedObject.Cinemas
{
    public interface IMovieSuggestable
    {
        string Name { get; }

        string Link { get; }

        List<string> GetCategories();

        List<string> GetTags();

        bool HasPromotionalPhoto();

        bool AreadyProjected();

        bool HasMinSpectatorNote(int note);

        bool HasActor(string link);
    }
}
