/*
 * Lazily created, process-wide holder of one factory per MongoDB collection. On first access to
 * Instance, the constructor registers BSON class maps for every ActivityData subclass. It then
 * connects using the app settings "mongo-connection-string" and "mongo-database" and builds each
 * factory on a fixed collection name. All factories share the one database object.
 */
using System;
using System.Configuration;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;
using Common.Datas.CollectionFactories.Cinemas;
using Common.Datas.CollectionFactories.News;
using Common.Datas.CollectionFactories.Persons;
using Common.Datas.CollectionFactories.Questions;
using Common.Datas.CollectionFactories.Users;
using Common.Datas.CollectionFactories._Series;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;

namespace Common.Datas
{
    public class MongoContext
    {
        /// <summary>
        /// Lazy's default mode is thread-safe, so the constructor and its class-map registration
        /// run once even under concurrent first access.
        /// </summary>
        private static readonly Lazy<MongoContext> Context = new Lazy<MongoContext>(() => new MongoContext());

        public static MongoContext Instance
        {
            get { return Context.Value; }
        }

        private MongoContext()
        {
            // Registration has to precede any read of activity documents, and it runs only once.
            // The driver rejects a second registration of the same type, so nothing else should
            // register these maps.
            RegisterActivityClassMaps();
            var client = new MongoClient(ConfigurationManager.AppSettings["mongo-connection-string"]);
            // The cast throws InvalidCastException if the returned database does not derive from
            // MongoDatabaseBase.
            var db = (MongoDatabaseBase)client.GetDatabase(ConfigurationManager.AppSettings["mongo-database"]);
            UserConversationFactory = new UserConversationCollectionFactory(db, "UserConversations");
            UserTracking = new UserTrackingCollectionFactory(db, "UserTracking");
            Activities = new ActivityCollectionFactory(db, "Activities");
            CinemaFactory = new CinemaCollectionFactory(db, "Cinemas");
            ProjectedMovies = new ProjectedMoviesCollectionFactory(db, "ProjectedMovies");
            NewsCollectionFactory = new NewsCollectionFactory(db, "News");
            PersonFactory = new PersonCollectionFactory(db, "Persons");
            SeriesFactory = new SeriesCollectionFactory(db, "Series");
            SeriesClassification = new SeriesClassificationCollectionFactory(db, "SeriesClassification");
            QuestionTagMoviesCollectionFactory = new QuestionTagMoviesCollectionFactory(db, "QuestionTagMovies");
            MoviesToSuggestFactory = new MoviesToSuggestCollectionFactory(db, "MoviesToSuggest");
        }

        /// <summary>The activity kinds are only built from an activity to copy: read them back from an empty one.</summary>
        private static void RegisterActivityClassMaps()
        {
            // IsSubclassOf includes indirect subclasses but not ActivityData itself.
            foreach (var type in typeof(ActivityData).Assembly.GetTypes().Where(a => a.IsSubclassOf(typeof(ActivityData))))
            {
                var classMap = new BsonClassMap(type);
                classMap.AutoMap();
                // Each subclass needs a public constructor accepting an ActivityData, or the
                // creator fails when a document is read. The foreach variable is fresh on each
                // pass, so each lambda builds its own type.
                classMap.SetCreator(() => Activator.CreateInstance(type, new ActivityData()));
                BsonClassMap.RegisterClassMap(classMap);
            }
        }

        public UserConversationCollectionFactory UserConversationFactory { get; }
        public UserTrackingCollectionFactory UserTracking { get; }
        public ActivityCollectionFactory Activities { get; }
        public CinemaCollectionFactory CinemaFactory { get; }
        public ProjectedMoviesCollectionFactory ProjectedMovies { get; }
        public NewsCollectionFactory NewsCollectionFactory { get; }
        public PersonCollectionFactory PersonFactory { get; }
        public SeriesCollectionFactory SeriesFactory { get; }
        public SeriesClassificationCollectionFactory SeriesClassification { get; }
        public QuestionTagMoviesCollectionFactory QuestionTagMoviesCollectionFactory { get; }
        public MoviesToSuggestCollectionFactory MoviesToSuggestFactory { get; }
    }
}
