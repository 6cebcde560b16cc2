/*
 * Builds one page of per-user critic responses for a film, from general notes, category notes and
 * actor role notes. User ids from the three finders are merged, resolved to user records, ranked
 * by whether any of the user's notes has a comment, and paged. Each result gets the user's general
 * note as principal critic. When that note is missing or has no comment, a second critic is picked
 * from the remaining notes, and both chosen critics are removed from the Critics list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Critics.Models;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.ESeries;
using Evrifen.Service.Utilities;
using NLog;
using Unity;

namespace Common.Core.Critics.Builders
{
    public class FilmFullCriticsResponseBuilder : CriticsResponseBuilder, IFilmFullCriticsResponseBuilder
    {
        private readonly IUserIdsFromLocalCriticsFinder _idsFromLocalCriticsFinder;
        private readonly IUserIdsFromRolesFinder _idsFromRolesFinder;
        private readonly ICriticItemCategoryResponseBuilder _criticItemCategoryResponseBuilder;
        private readonly ICriticItemRoleResponseBuilder _criticItemRoleResponseBuilder;

        public FilmFullCriticsResponseBuilder(ILogger logger) : base(logger)
        {
            // All four collaborators are resolved once, when the builder is constructed, and
            // reused on every Build call.
            this._idsFromLocalCriticsFinder = Container.Resolve<IUserIdsFromLocalCriticsFinder>();
            this._idsFromRolesFinder = Container.Resolve<IUserIdsFromRolesFinder>();
            this._criticItemCategoryResponseBuilder = Container.Resolve<ICriticItemCategoryResponseBuilder>();
            this._criticItemRoleResponseBuilder = Container.Resolve<ICriticItemRoleResponseBuilder>();
        }

        public List<FullCriticResponse> Build(IFilmFullCriticable film, int start, int offset)
        {
            if (film == null) throw new ArgumentNullException(nameof(film));

            var userIds = this.UserIdsFromCriticsFinder.GetIds(film.Critics.ToList());
            // Each finder removes duplicate ids only within its own output, so the merged list can
            // hold the same id up to three times.
            userIds.AddRange(this._idsFromLocalCriticsFinder.GetIds(film.LocalCritics?.EvaluateElements));
            userIds.AddRange(this._idsFromRolesFinder.GetIds(film.Actors));

            var usersWithCritics = Container.Resolve<IUserProvider>().GetUsers(userIds.Select(a => a.Item1))
                .Select(a => new { userData = a, hasCritic = userIds.Any(b => b.Item1 == a.Id && b.Item2) }).ToList();
            var results = new List<FullCriticResponse>();
            foreach (var user in usersWithCritics.OrderByDescending(a => a.hasCritic).Skip(start).Take(offset))
            {
                var result = new FullCriticResponse();

                //General
                var general = this.CriticItemGeneralResponseBuilder.Build(film.Critics, user.userData.Id);
                if (general != null)
                {
                    result.Critics.Add(general);
                }

                //Categories
                result.Critics.AddRange(this._criticItemCategoryResponseBuilder.Build(film.LocalCritics?.EvaluateElements, user.userData.Id));
                //Role
                result.Critics.AddRange(this._criticItemRoleResponseBuilder.Build(film.Actors, user.userData.Id));

                result.CriticUser = UserDataReducer.GetUser(user.userData);
                result.CriticUser.Subscribtions = user.userData.Subscribtions;

                result.PrincipalCritic = result.Critics.FirstOrDefault(a => a.Type == CriticItemType.General);
                if (result.PrincipalCritic != null)
                {
                    // Removal matches on Critic.Id, so any other item sharing that Id is dropped
                    // as well.
                    result.Critics = result.Critics.Where(a => a.Critic.Id != result.PrincipalCritic.Critic.Id).ToList();
                }

                if (result.PrincipalCritic == null || result.PrincipalCritic.Critic.Comment.IsNullOrEmpty())
                {
                    // The general note has already been removed, so the finder picks the first
                    // commented note, else a category note by type preference, else the first
                    // item. It returns null when nothing remains.
                    result.SecondCritic = this.PrincipalCriticFinder.Find(result.Critics);
                }
                if (result.SecondCritic != null)
                {
                    // This keeps the second critic from also appearing in the Critics list.
                    result.Critics = result.Critics.Where(a => a.Critic.Id != result.SecondCritic.Critic.Id).ToList();
                }                

                results.Add(result);
            }

            return results;
        }
    }
}
