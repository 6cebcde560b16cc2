/*
 * Builds a full person view from stored data. It attaches an image to each award, deduplicates the
 * awards and sorts them by pertinence. Film links from the filmography are gathered and fetched in
 * a single batch. The filmography is then rebuilt so each child carries a trimmed copy of its
 * movie, one video and the person's role and position in the cast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Note;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.Providers.Persons;
using Common.Resources;
using Common.SharedObject;
using Common.SharedObject.Award;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Filmographies;
using Common.SharedObject.Persons;
using Evrifen.Service.Utilities;
using MoreLinq;
using NLog;
using Unity;

namespace Common.Core.Persons.Builders
{
    public class CompletePersonBuilder : ICompletePersonBuilder
    {
        private readonly IPersonsProvider _personsProvider;
        private readonly IMoviesProvider _moviesProvider;
        private readonly ILogger _logger;
        private readonly ICollectionLoader _collectionLoader;

        /// <summary>
        /// The awards loader is a named registration ("Award") built with the awards file path
        /// through a parameter override; the public constructor chains here before storing the
        /// logger.
        /// </summary>
        private CompletePersonBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _personsProvider = container.Resolve<IPersonsProvider>();
            _moviesProvider = container.Resolve<IMoviesProvider>();
            _collectionLoader = container.Resolve<ICollectionLoader>(CollectionLoaderType.Award.ToString(),
                new ParameterOverride("pathFile", FilesResources.Awards));
        }

        public CompletePersonBuilder(ILogger logger) : this()
        {
            _logger = logger;
        }

        public Person GetCompletePerson(string personid)
        {
            if (personid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(personid));
            }

            var person = _personsProvider.GetPersonById(personid);
            if (person == null)
            {
                throw new PersonNotExistException(personid);
            }

            // Awards with empty names are dropped, and each remaining award is wrapped with an
            // image from the category loader, then upcast so the list holds the base type.
            var awards = person.Awards
                .Where(a => !a.Name.IsNullOrEmpty())
                .Select(awardForPerson => new AwardForPersonWithImage(awardForPerson)
                {
                    Image = _collectionLoader.GetImage(awardForPerson.Name)
                })
                .ToList<AwardForPerson>();

            // Deduplication compares trimmed names and keeps the first occurrence, so "Oscar " and
            // "Oscar" become one award; the order is by descending pertinence, and the kept name
            // is stored trimmed.
            person.Awards = awards
                .DistinctBy(a => a.Name.Trim())
                .OrderByDescending(a => a.GetPertinence())
                .Select(a =>
                {
                    a.Name = a.Name.Trim();
                    return a;
                })
                .ToList();

            // Distinct links from every child that has a film, so the movies are fetched in one
            // batch rather than one call per child.
            var urls = person
                .Filmography
                .SelectMany(a => a.Children
                    .Where(b => b.Film != null)
                    .Select(b => b.Film.Link))
                .Distinct()
                .ToList();

            var movies = _moviesProvider
                .GetMoviesByUrls(urls
                    .Where(a => !a.IsNullOrEmpty())
                    .ToList());

            // Each filmography item is rebuilt with the same Type; children without a film, or
            // whose movie was not returned, are skipped, so an item can end up with no children
            // and is still kept.
            var newFilmography = new List<FilmographyItem>();
            foreach (var item in person.Filmography)
            {
                var newItem = new FilmographyItem
                {
                    Type = item.Type
                };
                foreach (var child in item.Children)
                {
                    if (child.Film == null)
                    {
                        continue;
                    }
                    var newChild = new FilmographyFullItemChild(child);
                    var movie = movies.FirstOrDefault(a => a.Link == child.Film.Link);
                    if (movie == null)
                    {
                        _logger.Error($"movie {child.Film.Link} does longer exist");
                        continue;
                    }
                    // Prefers the first complete video whose link contains "youtube", otherwise
                    // the first video of any kind; only that one video goes into the copy.
                    var trailer = movie.Videos.FirstOrDefault(a => a.IsComplete() && a.Link.Contains("youtube"))
                                  ?? movie.Videos.FirstOrDefault();
                    // A reduced copy of the movie, with the person's own note from the filmography
                    // child stored as SpectatorNote.
                    newChild.FullFilm = new Cinema
                    {
                        Id = movie.Id,
                        Name = movie.Name,
                        Photo = movie.Photo,
                        ReleaseDate = movie.ReleaseDate,
                        Videos = new List<Video> { trailer },
                        SpectatorNote = child.Note,
                        Synopsis = movie.Synopsis
                    };

                    var actor = movie.Actors.FirstOrDefault(a => a.Id == personid);
                    if (actor != null)
                    {
                        newChild.RoleEntity = actor.RoleEntity;
                    }
                    // FindIndex gives the person's zero-based place in the cast list, or -1 when
                    // the person is not listed as an actor.
                    newChild.RolePosition = movie.Actors.FindIndex(a => a.Id == personid);
                    newItem.Children.Add(newChild);
                }
                newFilmography.Add(newItem);
            }

            person.Filmography = newFilmography;

            return person;
        }
    }
}
