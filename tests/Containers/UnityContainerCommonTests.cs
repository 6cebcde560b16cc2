/*
 * Checks that every registration in the shared container outside the Unity namespace can be
 * resolved and yields exactly its mapped type. One fixed set of named parameter overrides is
 * passed to every resolve, so constructors that take runtime values still get built. Problems are
 * collected into a list rather than thrown, so a single run reports every broken registration at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Users.Preferences;
using Common.Datas.CollectionFactories.Activities;
using Common.Resources;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Subscribtions;
using Unity;
using Xunit;

namespace Common.Tests.Containers
{
    public class UnityContainerCommonTests
    {
        [Fact]
        public void EveryRegistrationBuildsItsType()
        {
            var container = UnityContainerCommon.GetContainer();
            var movie = new Cinema { Id = "5f1d7f5e8b3c4a2d9e6f7a8b", Name = "A movie" };
            // Unity matches parameter overrides by name, so any constructor with one of these
            // parameter names receives the value given here. One Cinema serves both "commentables"
            // and "movie", and its Id is reused for every string identifier.
            var overrides = new ResolverOverride[]
            {
                new ParameterOverride("user", new UserConversations { Id = "5f1d7f5e8b3c4a2d9e6f7a8c" }),
                new ParameterOverride("logger", NLog.LogManager.GetLogger("tests")),
                new ParameterOverride("pathFile", FilesResources.Awards),
                new ParameterOverride("commentables", movie),
                new ParameterOverride("movie", movie),
                new ParameterOverride("items", new SubscribtionItems()),
                new ParameterOverride("activity", new ActivityData()),
                new ParameterOverride("loaders", new List<IActivitiesBulkLoader>()),
                new ParameterOverride("noter", movie.Id),
                new ParameterOverride("movieId", movie.Id),
                new ParameterOverride("identifier", movie.Id),
                new ParameterOverride("type", PreferenceType.Category)
            };
            var failures = new List<string>();
            // Registrations whose type namespace starts with "Unity" are the container's own and
            // are skipped. A type with no namespace is kept, because the null from ?. is not equal
            // to true.
            foreach (var registration in container.Registrations.Where(a => a.RegisteredType.Namespace?.StartsWith("Unity") != true))
            {
                try
                {
                    var resolved = container.Resolve(registration.RegisteredType, registration.Name, overrides);
                    // The types are compared exactly, so a subclass or wrapper built in place of
                    // the mapped type also counts as a failure.
                    if (resolved.GetType() != registration.MappedToType)
                    {
                        failures.Add($"{registration.RegisteredType.Name} '{registration.Name}' -> {registration.MappedToType.Name}: built {resolved.GetType().Name}");
                    }
                }
                catch (Exception ex)
                {
                    // GetBaseException reaches the innermost cause, and only the first line of its
                    // message is kept so each entry stays one line.
                    failures.Add($"{registration.RegisteredType.Name} '{registration.Name}' -> {registration.MappedToType.Name}: {ex.GetBaseException().Message.Split('\n')[0]}");
                }
            }
            // When the list is not empty, the assertion message shows every collected entry.
            Assert.Empty(failures);
        }
    }
}
