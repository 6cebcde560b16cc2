/*
 * Records or withdraws one user's like on a critic of a series episode, on both the user's record
 * and the series. Like looks up the series, season, episode and user, throwing a plain Exception
 * on any miss. It applies the like to the user's entry for that critic, then to the critic stored
 * on the episode itself. The user is saved before the series, and finally the liker's activity
 * record gets an entry added on a like or removed on an unlike.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Factories;
using Common.Providers._Series;
using Common.Providers.Users;
using Common.Updaters._Series;
using Unity;

namespace Common.Core.Users.Critics.Likes
{
    public class EpisodeCriticLiker : CriticLiker, IEpisodeCriticLiker
    {
        #region like/unlike
        public void Like(string ownerCritic, string filmId, Guid criticId, string liker, string seasonId, string episodeId, bool toLike)
        {
            #region series

            var series = Container.Resolve<ISeriesProvider>().GetSeriesId(filmId);
            if (series == null)
                throw new Exception($"movie with {filmId} does longer exist");

            #endregion

            #region season

            var season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);
            if (season == null)
                throw new Exception($"season with {seasonId} for {filmId} movie's does longer exist");

            #endregion

            #region episode

            var episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);
            if (episode == null)
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {filmId}  does longer exist");
            #endregion

            #region user

            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(liker);
            if (user == null)
                throw new Exception($"user with {liker} does longer exist");

            #endregion

            #region series liked

            // Unity's ParameterOverride fills the constructor parameter named user, so this
            // provider works on the liker's own record; the season, episode and critic steps below
            // chain each result into the next.
            var seriesLiked = Container.Resolve<ISeriesLikedAdderProvider>(new ParameterOverride("user", user)).GetSeries(series);

            #endregion

            #region season liked

            var seasonLiked = Container.Resolve<ISeasonAdderProvider>().GetSeason(seriesLiked, season);

            #endregion

            #region episode liked
            var episodeLiked = Container.Resolve<IEpisodeAdderProvider>().GetEpisode(seasonLiked, episode);
            #endregion

            #region critic

            var critic = Container.Resolve<ICriticAdderProvider>().GetCritic(episodeLiked, criticId);

            #endregion

            #region likeCritic

            var builder = Container.Resolve<Updaters.Notes.IElementLikeBuilder>();
            builder.BuildLike(critic, liker, toLike);

            #endregion

            // This is checked only after the user-side like is applied but before any updater in
            // this method runs, so a missing critic throws before either update.
            var episodeCritic = episode.Critics?.FirstOrDefault(a => a.Id == criticId);
            if (episodeCritic == null)
                throw new Exception($"critic {criticId} for  episode {episodeId} for season {seasonId} for series {filmId}  does longer exist");

            #region updateUser

            Container.Resolve<Updaters.Users.IUserUpdater>().UpdateUser(user);

            #endregion

            #region likeEpisodeCritic

            // The same builder instance now marks the like on the episode's own copy of the
            // critic, matched by criticId.
            builder.BuildLike(episodeCritic, liker, toLike);

            #endregion

            #region updateSeries

            Container.Resolve<ISeriesUpdater>().Update(series);

            #endregion

            #region update activity on critics

            // Removal is keyed only by critic and liker, whereas adding needs the full path down
            // to the episode.
            if (toLike)
                Container
                    .Resolve<Updaters.Activities.Critics.ILikeOnCritricEpisodeActivityUpdater>(
                       GetUserParameter(user))
                    .Add(ownerCritic, filmId, criticId, liker, seasonId, episodeId);
            else
                Container
                    .Resolve<Updaters.Activities.Critics.ILikeOnCritricEpisodeActivityUpdater>(
                        GetUserParameter(user))
                    .Remove(criticId, liker);
            #endregion
        }
        #endregion
    }
}
