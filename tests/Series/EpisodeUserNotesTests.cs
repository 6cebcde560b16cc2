/*
 * Integration tests for reading a user's episode notes back. After writing a category note and a
 * role note through their handlers, a test asks IUserEpisodeNoteResponseBuilder for all of the
 * user's notes on the episode and IUserEpisodeNoteItemResponseBuilder for one of them.
 * IEpisodeWithGlobalNoteBuilder is checked for the mean of the user's category notes. Missing data
 * is covered by both null results and specific exceptions.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core._Series.Episodes.Notes;
using Common.Core.Note.Builders;
using Common.Exceptions;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Common.SharedObject.PersonBases;
using Common.Updaters._Series;
using MongoDB.Bson;
using Unity;
using Xunit;

namespace Common.Tests._Series
{
    public class EpisodeUserNotesTests
    {
        private static readonly IUnityContainer Container = UnityContainerCommon.GetContainer();
        /// <summary>
        /// Builders whose constructor has a parameter named logger receive this NLog logger through
        /// the override when resolved.
        /// </summary>
        private static readonly ParameterOverride Logger = new ParameterOverride("logger", NLog.LogManager.GetLogger("tests"));

        [Fact]
        public void UsersNotesOnAnEpisodeAndOneOfThem()
        {
            var user = TestData.NewUser();
            var person = TestData.NewPerson();
            var series = TestData.NewSeries();
            var episode = series.Seasons[0].Episodes[0];
            episode.Actors.Add(new Actor { Id = person.Id, FullName = person.FullName, Link = person.Link });
            // The actor must be saved with the series before the role handler can note it.
            Container.Resolve<ISeriesUpdater>().Update(series);
            string seasonId = series.Seasons[0].Id;
            var categoryNote = Container.Resolve<IEpisodeCategoryHandler>().Note(user.Id, series.Id, seasonId, episode.Id, null, 4, "tense", EvaluateElementType.Thriller);
            var roleNote = Container.Resolve<IEpisodeRoleHandler>().Note(user.Id, series.Id, seasonId, episode.Id, person.Link, null, 3, "fine");

            // The response pairs the series, the episode and the user with the user's notes on
            // that episode.
            var response = Container.Resolve<IUserEpisodeNoteResponseBuilder>(Logger).GetNoteResponse(user.Id, series.Id, seasonId, episode.Id);

            Assert.Equal(series.Id, response.Series.Id);
            Assert.Equal(episode.Name, response.Episode.Name);
            Assert.Equal(user.Id, response.User.Id);
            // The category note is expected first, as a FilmItemLikedWithImage that carries an
            // image for the Thriller category. The role note follows as a RoleLiked.
            var category = Assert.IsType<FilmItemLikedWithImage>(response.Notes[0]);
            Assert.Equal(categoryNote.Id, category.Id);
            Assert.Equal("http://images.example/Categories/thriller.png", category.Image);
            Assert.Equal(person.Id, Assert.IsType<RoleLiked>(response.Notes[1]).Actor.Id);
            // Looking up the role note's id returns that note with its series attached.
            var item = Container.Resolve<IUserEpisodeNoteItemResponseBuilder>(Logger).GetItemResponse(user.Id, series.Id, seasonId, episode.Id, roleNote.Id.Value);
            Assert.Equal(roleNote.Id, item.Note.Id);
            Assert.Equal(series.Id, item.Series.Id);
        }

        [Fact]
        public void NotesOfAnUnnotedOrMissingEpisode()
        {
            var user = TestData.NewUser();
            var series = TestData.NewSeries();
            var builder = Container.Resolve<IUserEpisodeNoteResponseBuilder>(Logger);

            // An existing episode the user never noted gives a null response instead of an
            // exception.
            Assert.Null(builder.GetNoteResponse(user.Id, series.Id, series.Seasons[0].Id, series.Seasons[0].Episodes[0].Id));
            // The item builder returns a response whose Note is null when the id matches none of
            // the user's notes.
            Assert.Null(Container.Resolve<IUserEpisodeNoteItemResponseBuilder>(Logger).GetItemResponse(user.Id, series.Id, series.Seasons[0].Id, series.Seasons[0].Episodes[0].Id, Guid.NewGuid()).Note);
            // An unknown episode id throws EpisodeNotExistException, and an unknown user throws
            // UserNotExistException on the next line.
            Assert.Throws<EpisodeNotExistException>(() => builder.GetNoteResponse(user.Id, series.Id, series.Seasons[0].Id, ObjectId.GenerateNewId().ToString()));
            Assert.Throws<UserNotExistException>(() => builder.GetNoteResponse(ObjectId.GenerateNewId().ToString(), series.Id, series.Seasons[0].Id, series.Seasons[0].Episodes[0].Id));
        }

        [Fact]
        public void EpisodeCarriesTheMeanOfTheUsersCategoryNotes()
        {
            var user = TestData.NewUser();
            var series = TestData.NewSeries();
            string seasonId = series.Seasons[0].Id, episodeId = series.Seasons[0].Episodes[0].Id;
            var handler = Container.Resolve<IEpisodeCategoryHandler>();
            handler.Note(user.Id, series.Id, seasonId, episodeId, null, 4, "", EvaluateElementType.Thriller);
            // Two category notes on the same episode: Thriller 4 and Comedy 1.
            handler.Note(user.Id, series.Id, seasonId, episodeId, null, 1, "", EvaluateElementType.Comedy);
            var episode = TestData.Reload(series).Seasons[0].Episodes[0];
            var builder = Container.Resolve<IEpisodeWithGlobalNoteBuilder>();

            var withNote = builder.Build(series.Id, seasonId, episode, TestData.Reload(user));

            // GlobalNote is the mean of the user's category degrees: (4 + 1) / 2 = 2.5.
            Assert.Equal(2.5, withNote.GlobalNote);
            Assert.Equal(episode.Link, withNote.Link);
            // A new user with no entry for this episode makes Build throw
            // EpisodeLikedNotExistException instead of returning a zero mean.
            Assert.Throws<EpisodeLikedNotExistException>(() => builder.Build(series.Id, seasonId, episode, TestData.NewUser()));
        }
    }
}
