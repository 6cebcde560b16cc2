/*
 * Turns a list of stored activity records into typed response objects. For user, movie and series
 * IDs in turn, it resolves a named extractor and a bulk loader from the Unity container, so each
 * kind is loaded in one batch. It then resolves a response builder for each activity that reads
 * from those shared loaders.
 */
using Common.Containers;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Builders;
using Common.Core.Activities.Extractors;
using Common.Core.Activities.Models;
using Common.Providers.Users;
using Unity;
using NLog;
using System;
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Core.Activities
{
	public abstract class ActivitiesBuilder
	{
		public static IUnityContainer Container;
		protected readonly IUserProvider UserProvider;
		protected readonly ILogger Logger;

		/// <summary>
		/// Runs first through this(), so every new instance reassigns the static Container and
		/// resolves UserProvider from it.
		/// </summary>
		private ActivitiesBuilder()
		{
			Container = UnityContainerCommon.GetContainer();
			UserProvider = Container.Resolve<IUserProvider>();
		}

		protected ActivitiesBuilder(ILogger logger):this()
		{
			Logger = logger;
		}

		protected List<ActivityResponse> GetLocalActivityDatas(List<ActivityData> activities)
		{
			if (activities == null) { throw new ArgumentNullException(nameof(activities)); }
			var userLocalActivities = new List<ActivityResponse>();


			// Resolved by the enum value's name; each extractor gathers one entity kind's IDs
			// across all activities.
			var extractor = Container.Resolve<IActivitiesEntityIdsExtractor>(ActivitiesEntityType.User.ToString());
			var usersIds = extractor.GetEnityIds(activities);
			var userLoader = Container.Resolve<IActivitiesBulkLoader>(ActivityEntityType.User.ToString()).Load(usersIds);

			extractor = Container.Resolve<IActivitiesEntityIdsExtractor>(ActivitiesEntityType.Movie.ToString());
			var movieIds = extractor.GetEnityIds(activities);
			var movieLoader = Container.Resolve<IActivitiesBulkLoader>(ActivityEntityType.Movie.ToString()).Load(movieIds);


			extractor = Container.Resolve<IActivitiesEntityIdsExtractor>(ActivitiesEntityType.Series.ToString());
			var seriesIds = extractor.GetEnityIds(activities);
			var seriesLoader = Container.Resolve<IActivitiesBulkLoader>(ActivityEntityType.Series.ToString()).Load(seriesIds);

			var loaders = new List<IActivitiesBulkLoader>
				{
					movieLoader,
					userLoader,
					seriesLoader
				};


			foreach (ActivityData activity in activities)
			{
				// Unity matches ParameterOverride by name, so these strings must equal the
				// builder's constructor parameter names.
				var builder = Container.Resolve<IActivityResponseBuilder>(activity.Type.ToString(), new ParameterOverride("logger", Logger), new ParameterOverride("activity", activity), new ParameterOverride("loaders",loaders ));
				var activityResponse = builder.CreateActivityResponse();
				// Null responses are dropped, so the result can be shorter than the input; an
				// empty input gives an empty list.
				if (activityResponse != null)
				{
					userLocalActivities.Add(activityResponse);
				}
			}

			return userLocalActivities;
		}
	}
}
