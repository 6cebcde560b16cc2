/*
 * Base for builders that turn one stored activity record into an ActivityResponse. The private
 * constructor pulls the shared reducers, factories and note builders from the common Unity
 * container. The protected constructor chains to it before storing the logger, the activity and
 * the bulk loaders, so every subclass gets both sets. The subclasses shown cast ActivityData to
 * their own data type, fetch the loaders they need by entity type, then look entities up by id in
 * those loaders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;

using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Core.Activities.Reducers;
using Common.Datas.CollectionFactories.Activities;
using Common.Factories;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;

using NLog;
using Unity;

namespace Common.Core.Activities.Builders
{
	public abstract class ActivityResponseBuilder
		: IActivityResponseBuilder
	{
		protected readonly ActivityData ActivityData;
		/// <summary>
		/// Loaders are told apart only by their Type, and the Get...Loader helpers below expect one
		/// loader for each entity type a subclass needs.
		/// </summary>
		protected readonly ICollection<IActivitiesBulkLoader> ActivitiesBulkLoaders;
		protected readonly IActivityResponseFactory ActivityResponseFactory;
		protected readonly ILogger Logger;
		protected readonly IMovieDataReducer MovieDataReducer;
		protected readonly ISeriesDataReducer SeriesDataReducer;
		protected readonly ISeasonDataReducer SeasonDataReducer;
		protected readonly IEpisodeDataReducer EpisodeDataReducer;
		protected readonly IUserDataReducer UserDataReducer;
		protected readonly IMovieWithUserGlobalNoteBuilder MovieWithUserGlobalNoteBuilder;
		protected readonly IEpisodeWithGlobalNoteBuilder EpisodeWithGlobalNoteBuilder;
		protected readonly IUnityContainer Container;

		#region ActivityResponseBuilder members

		public abstract ActivityResponse CreateActivityResponse();

		#endregion

		#region Ctors

		private ActivityResponseBuilder()
		{
			// Resolving here runs on every construction, so each builder instance fetches its own
			// set of dependencies from the shared container.
			Container = UnityContainerCommon.GetContainer();

			// The movie reducer is the named registration for MovieDataReducerType.Basic, while
			// every other dependency uses the default registration.
			MovieDataReducer = Container.Resolve<IMovieDataReducer>(MovieDataReducerType.Basic.ToString());
			UserDataReducer = Container.Resolve<IUserDataReducer>();
			ActivityResponseFactory = Container.Resolve<IActivityResponseFactory>();
			MovieWithUserGlobalNoteBuilder = Container.Resolve<IMovieWithUserGlobalNoteBuilder>();
			EpisodeWithGlobalNoteBuilder = Container.Resolve<IEpisodeWithGlobalNoteBuilder>();

			SeriesDataReducer = Container.Resolve<ISeriesDataReducer>();
			SeasonDataReducer = Container.Resolve<ISeasonDataReducer>();
			EpisodeDataReducer = Container.Resolve<IEpisodeDataReducer>();
		}

		protected ActivityResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader>  loaders)
			: this()
		{
			Logger = logger;
			ActivityData = activity;
			ActivitiesBulkLoaders = loaders;
		}

		#endregion

		#region Members

		/// <summary>
		/// Guards the two inputs passed to the constructor; the logger is not checked.
		/// </summary>
		protected void CheckArgumentNullException()
		{
			if (ActivityData == null)
			{
				throw new ArgumentNullException("ActivityData");
			}

			if (ActivitiesBulkLoaders == null)
			{
				throw new ArgumentNullException("ActivitiesBulkLoaders");
			}
		}
		
		protected IActivitiesBulkLoader GetMovieLoader()
		{
			// SingleOrDefault throws InvalidOperationException if more than one Movie loader is
			// present, whereas the User and Series lookups simply take the first match.
			var loader = ActivitiesBulkLoaders.SingleOrDefault(a => a.Type == ActivityEntityType.Movie);
			if (loader == null)
			{
				// A missing loader is reported as ArgumentNullException, with the formatted
				// message passed as the parameter name.
				throw new ArgumentNullException(string.Format("The {0}'s bulk  must be provided.", ActivityEntityType.Movie));
			}

			return loader;
		}

		protected IActivitiesBulkLoader GetUserLoader()
		{
			var loader = ActivitiesBulkLoaders.FirstOrDefault(a => a.Type == ActivityEntityType.User);
			if (loader == null)
			{
				throw new ArgumentNullException(string.Format("The {0}'s bulk  must be provided.", ActivityEntityType.User));
			}

			return loader;
		}

		protected IActivitiesBulkLoader GetSeriesLoader()
		{
			var loader = ActivitiesBulkLoaders.FirstOrDefault(a => a.Type == ActivityEntityType.Series);
			if (loader == null)
			{
				throw new ArgumentNullException(string.Format("The {0}'s bulk  must be provided.", ActivityEntityType.Series));
			}

			return loader;
		}
		#endregion
	}
}
