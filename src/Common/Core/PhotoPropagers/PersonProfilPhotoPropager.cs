/*
 * Copies a person's current photo into each stored record that references the person by Link, then
 * clears the person's ToPropagePhoto flag. The private constructor takes its collaborators from
 * the shared Unity container, and the public one adds the films and user ids to scan. Propage runs
 * three passes in order: Cinema items, Series items, then each user's movie roles. Every record is
 * reloaded from its provider before it is edited and saved. The flag is cleared at the end, after
 * the person is reloaded, and an exception in any pass stops the method before that step.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.Providers.Persons;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.ESeries;
using Common.Updaters.Movies;
using Common.Updaters.Persons;
using Common.Updaters.Users;
using Evrifen.Teamcity.Loggers;
using MoreLinq;
using NLog;
using Unity;

namespace Common.Core.PhotoPropagers
{
    public class PersonProfilPhotoPropager : IPersonProfilPhotoPropager
    {
        protected static readonly IProviderLogger Logger = new TeamcityLogger(LogManager.GetCurrentClassLogger());
        private readonly List<Film> _films;
        private readonly List<string> _userIds;
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private readonly IMoviesProvider _moviesProvider;
        private readonly Providers._Series.ISeriesProvider _seriesProvider;
        private readonly Updaters._Series.ISeriesUpdater _seriesUpdater;
        private readonly IMovieUpdater _movieUpdater;
        private readonly IPersonsProvider _personsProvider;
        private readonly IPersonUpdater _personUpdater;

        private PersonProfilPhotoPropager()
        {
            var container = UnityContainerCommon.GetContainer();
            _userProvider = container.Resolve<IUserProvider>();
            _userUpdater = container.Resolve<IUserUpdater>();
            _moviesProvider = container.Resolve<IMoviesProvider>();
            _movieUpdater = container.Resolve<IMovieUpdater>();
            _personsProvider = container.Resolve<IPersonsProvider>();
            _personUpdater = container.Resolve<IPersonUpdater>();
            _seriesProvider = container.Resolve<Providers._Series.ISeriesProvider>();
            _seriesUpdater = container.Resolve<Updaters._Series.ISeriesUpdater>();
        }

        public PersonProfilPhotoPropager(List<string> users, List<Film> movies) : this()
        {
            _films = movies;
            _userIds = users;
        }

        public void Propage(SharedObject.Persons.Person person)
        {
            // The in-memory film list only chooses which records to touch. The photo is written
            // into a fresh copy fetched by id.
            _films
                .Where(a => a is Cinema)
                .Where(a => a.GetAllParticipants().Any() && a.GetAllParticipants().Any(b => b.Link == person.Link))
                .ForEach(movie =>
                {
                    if (movie.GetAllParticipants().All(a => a.Link != person.Link))
                    {
                        return;
                    }

                    var foundMovie = _moviesProvider.GetMovieById(movie.Id);
                    // Every participant with a matching Link is updated, then the movie is saved
                    // once.
                    foreach (var personBase in foundMovie.GetAllParticipants().Where(a => a.Link == person.Link))
                    {
                        personBase.Photo = person.Photo;
                    }

                    _movieUpdater.Update(foundMovie);
                    Logger.Info($"update {foundMovie.Name} for movie {movie.GetName()}");
                });
            
            _films
                .Where(a => a is Series)
                .Where(a => a.GetAllParticipants().Any(b => b.Link == person.Link))
                .ForEach(seriesItem =>
                {
                    // This check uses the same duplicates-including participant list as the update
                    // loop below.
                    if (((Series)seriesItem).GetAllParticipantsWithDuplicates().All(a => a.Link != person.Link))
                    {
                        return;
                    }

                    var foundSeries = _seriesProvider.GetSeriesId(seriesItem.Id);
                    foreach (var personBase in foundSeries.GetAllParticipantsWithDuplicates().Where(a => a.Link == person.Link))
                    {
                        personBase.Photo = person.Photo;
                    }

                    _seriesUpdater.Update(foundSeries);
                    Logger.Info($"update {foundSeries.Name} for series {seriesItem.GetName()}");
                });

            _userIds.ForEach(userid =>
            {
                var userToupdate = _userProvider.GetUserByIdentifier(userid);
                // Users with no movie collection or no elements are skipped.
                if (userToupdate.Movies?.Elements == null)
                {
                    return;
                }
                userToupdate.Movies.Elements.ForEach(element => element.Roles.ForEach(role =>
                {
                    if (role.Person.Link != person.Link)
                    {
                        return;
                    }
                    role.Person.Photo = person.Photo;
                    // The user is saved once for each matching role. A user holding three roles of
                    // this person is written three times.
                    _userUpdater.UpdateUser(userToupdate);

                    Logger.Info($"Role for person {person.Link}");
                }));
            });
                
           // This is reached only if every pass finished without an exception. Otherwise
           // ToPropagePhoto is left as it was.
           var dbPerson = _personsProvider.GetPersonById(person.Id);
            if (dbPerson == null)
            {
                throw new PersonNotExistException(person.Id);
            }
            dbPerson.ToPropagePhoto = false;
            _personUpdater.Update(dbPerson);
        }
    }
}
