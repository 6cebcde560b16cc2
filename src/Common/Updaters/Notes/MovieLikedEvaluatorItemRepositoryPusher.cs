/*
 * Stores a user's liked film aspect, a FilmItemLiked, in the user's conversation copy of a movie,
 * with one entry per Type. AreadyExist checks for an entry of the same type. Push and Update
 * replace any entry of that type with the liked element, and Remove drops entries of that type.
 * Each change ends with Commit.
 */
using System;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class MovieLikedEvaluatorItemRepositoryPusher : MovieLikedEvaluatorRepositoryPusher
    {
        public MovieLikedEvaluatorItemRepositoryPusher(UserConversations user, IAddableToUserElements element, string movieUrl)
            : base(user, element, movieUrl)
        {
        }

        public override bool AreadyExist()
        {
            // Returns false when ElementToAdd is not a FilmItemLiked, because the predicate then
            // never matches.
            return Movie.LocalCritics?.Elements != null && Movie.LocalCritics.Elements
                .Any(a =>
                {
                    var elementLiked = ElementToAdd as FilmItemLiked;
                    return elementLiked != null && a.Type == elementLiked.Type;
                });
        }

        public override void Push()
        {
            if (Movie.LocalCritics == null)
                Movie.LocalCritics = new FilmLikedEvaluatePack();
            // All is true on an empty list, so the first entry is simply appended. Otherwise the
            // entries of the liked type are filtered out and the new one is appended. For example,
            // entries of types A and B with a liked type B become A followed by the new B.
            if (Movie.LocalCritics.Elements.All(a =>
                    {
                        var elementLiked = ElementToAdd as FilmItemLiked;
                        return elementLiked != null && a.Type != elementLiked.Type;
                    }))
                Movie.LocalCritics.Elements.Add(ElementToAdd as FilmItemLiked);
            else
            {
                // Where with ToList builds a new list and assigns it, instead of editing the old
                // one.
                Movie.LocalCritics.Elements = Movie.LocalCritics.Elements.Where(a =>
                {
                    var elementLiked = ElementToAdd as FilmItemLiked;
                    return elementLiked != null && a.Type != elementLiked.Type;
                }).ToList();
                Movie.LocalCritics.Elements.Add(ElementToAdd as FilmItemLiked);
            }

            Commit();
        }

        public override void Update()
        {
            // Unlike Push, Update does nothing when there is no critics pack, so it never creates
            // the pack.
            if (Movie.LocalCritics == null)
                return;
            Movie.LocalCritics.Elements = Movie.LocalCritics.Elements.Where(a => 
            {
                var elementLiked = ElementToAdd as FilmItemLiked;
                return elementLiked != null && a.Type != elementLiked.Type;
            }).ToList();
            Movie.LocalCritics.Elements.Add(ElementToAdd as FilmItemLiked);

            Commit();
        }

        public override void Remove()
        {
            // When the pack or list is missing there is nothing to remove, and Commit is skipped.
            if (Movie.LocalCritics?.Elements == null)
                return;
            Movie.LocalCritics.Elements.RemoveAll(a =>
                                                  {
                                                      var elementLiked = ElementToAdd as FilmItemLiked;
                                                      return elementLiked != null && a.Type == elementLiked.Type;
                                                  });

            Commit();
        }
    }
}
