/*
 * Records a like or unlike of one episode in two places: the liking user's own liked series,
 * season and episode entries, and the episode within the series. The series, season, episode and
 * user are all looked up first, and a plain Exception is thrown at the first one missing, before
 * anything is saved. Collaborators come from the Unity container of ItemLiker, and user-bound ones
 * receive the user as a parameter.
 */
using System;
using System.Linq;

using Common.Core.Users.Critics;
using Common.Factories;
using Common.Providers;
using Common.Providers._Series;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Common.Updaters.Activities;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Common.Updaters.Users;

using Unity;

namespace Common.Updaters._Series.Seasons.Episodes
{
    public class EpisodeLiker : ItemLiker, IEpisodeLiker
    {
        public void Like(string liker, string seriesId, string seasonId, string episodeId, bool tolike)
        {
            ISeriesProvider seriesProvider = this.Container.Resolve<ISeriesProvider>();

            Series series = seriesProvider.GetSeriesId(seriesId);

            if (series == null)
            {
                throw new Exception($"movie with {seriesId} does longer exist");
            }

            // Seasons or Episodes may be null, and the null-conditional turns that into the
            // missing-item exception below rather than a NullReferenceException.
            Season season = series.Seasons?.FirstOrDefault(a => a.Id == seasonId);

            if (season == null)
            {
                throw new Exception($"season with {seasonId} for {seriesId} movie's does longer exist");
            }

            Episode episode = season.Episodes?.FirstOrDefault(a => a.Id == episodeId);

            if (episode == null)
            {
                throw new Exception($"episode {episodeId} for season {seasonId} for movie {seriesId}  does longer exist");
            }

            IUserProvider userProvider = this.Container.Resolve<IUserProvider>();

            UserConversations user = userProvider.GetUserByIdentifier(liker);

            if (user == null)
            {
                throw new Exception($"user with {liker} does longer exist");
            }

            ISeriesLikedAdderProvider seriesLikedAdder = this.Container.Resolve<ISeriesLikedAdderProvider>(this.GetUserParameter(user));
            ISeasonAdderProvider seasonAdderProvider = this.Container.Resolve<ISeasonAdderProvider>();
            IEpisodeAdderProvider episodeAdderProvider = this.Container.Resolve<IEpisodeAdderProvider>();

            // Each call takes the result of the one before it, so the series, season and episode
            // entries must be fetched in this order.
            SeriesLiked seriesLiked = seriesLikedAdder.GetSeries(series);
            SeasonLiked seasonLiked = seasonAdderProvider.GetSeason(seriesLiked, season);
            EpisodeLiked episodeLiked = episodeAdderProvider.GetEpisode(seasonLiked, episode);

            IElementLikeBuilder likeBuilder = this.Container.Resolve<IElementLikeBuilder>();

            likeBuilder.BuildLike(episodeLiked, liker, tolike);

            IUserUpdater userUpdater = this.Container.Resolve<IUserUpdater>();

            userUpdater.UpdateUser(user);

            // The same builder then marks the episode itself, and only the series is saved
            // afterwards, because the episode is reached through its seasons.
            likeBuilder.BuildLike(episode, liker, tolike);

            ISeriesUpdater seriesUpdater = this.Container.Resolve<ISeriesUpdater>();

            seriesUpdater.Update(series);

            ILikeOnEpisodeActivityUpdater activityUpdater = this.Container.Resolve<ILikeOnEpisodeActivityUpdater>(this.GetUserParameter(user));

            // Liking adds an activity with the full series, season and episode path, while
            // unliking removes it by episode id and liker alone.
            if (tolike)
            {
                activityUpdater.Add(seriesId, seasonId, episodeId, liker);
            }
            else
            {
                activityUpdater.Remove(episodeId, liker);
            }
        }
    }
}
