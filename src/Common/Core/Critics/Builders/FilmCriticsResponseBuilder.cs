/*
 * Builds one page of per-user critic responses for a film, using only its general critics. Noter
 * ids are collected with a has-comment flag, resolved to user records through the user provider,
 * and ordered so users with a comment come first. The page then takes start as the skip count and
 * offset as the page size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Critics.Models;
using Common.Providers.Users;
using Common.Updaters.Notes;
using NLog;
using Unity;

namespace Common.Core.Critics.Builders
{
    public class FilmCriticsResponseBuilder : CriticsResponseBuilder, IFilmCriticsResponseBuilder
    {
        public FilmCriticsResponseBuilder(ILogger logger) : base(logger)
        {
        }

        public List<FullCriticResponse> Build(IFilmCriticable film, int start, int offset)
        {
            if (film == null) throw new ArgumentNullException(nameof(film));

            var userIds = this.UserIdsFromCriticsFinder.GetIds(film.Critics);
            var usersWithCritics = Container.Resolve<IUserProvider>().GetUsers(userIds.Select(a => a.Item1))
                .Select(a => new { userData = a, hasCritic = (userIds.FirstOrDefault(b => b.Item1 == a.Id)?.Item2 ?? false) }).ToList();
            var results = new List<FullCriticResponse>();
            // OrderByDescending is stable, so users keep provider order within each flag group.
            // For example, start 20 and offset 10 yields the 21st to 30th users.
            foreach (var user in usersWithCritics.OrderByDescending(a => a.hasCritic).Skip(start).Take(offset))
            {
                var result = new FullCriticResponse();

                //General
                var general = this.CriticItemGeneralResponseBuilder.Build(film.Critics, user.userData.Id);
                if (general != null)
                {
                    result.Critics.Add(general);
                }

                result.CriticUser = UserDataReducer.GetUser(user.userData);
                result.CriticUser.Subscribtions = user.userData.Subscribtions;
                // PrincipalCritic is the same object that was added to Critics, and is null when
                // the user has no general note.
                result.PrincipalCritic = general;

                results.Add(result);
            }

            return results;
        }
    }
}
