/*
 * Builds one Unity container for the whole process and fills it with the mappings from interfaces
 * to implementations that the rest of the code resolves. GetContainer reads a Lazy value. The Lazy
 * factory creates the container and runs RegisterTypes once, so the first caller pays for
 * registration and every later caller gets the same container. RegisterTypes registers one shared
 * NLog logger and maps most interfaces to a single implementation. Where an interface has several
 * implementations, each one is registered under a name taken from an enum member, so callers pick
 * one by key. Many registrations also fix which constructor Unity must use and which registered
 * types fill its parameters.
 */
using System;
using Common.Core.Activities;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Builders;
using Common.Core.Activities.Builders.Critics;
using Common.Core.Activities.Extractors;
using Common.Core.Activities.Models;
using Common.Core.Activities.Reducers;
using Common.Core.Critics;
using Common.Core.Critics.Builders;
using Common.Core.FNews;
using Common.Core.Images.Collections;
using Common.Core.Movies.Builders;
using Common.Core.Note;
using Common.Core.Note.Builders;
using Common.Core.Pertinences;
using Common.Core.Persons.Builders;
using Common.Core.Searches;
using Common.Core.Searches.Classifiers;
using Common.Core.Users.Critics.Comments;
using Common.Core.Users.Critics.Likes;
using Common.Core.Users.Critics;
using Common.Core.Users.Invitations;
using Common.Core.Users.Preferences;
using Common.Core.Users.Preferences.Categories;
using Common.Core.Users.Preferences.Tags;
using Common.Core.Users.Reminders;
using Common.Core.Users.Suggestions;
using Common.Core.Users.Suggestions.Movies.Builders;
using Common.Core.Users.Tags;
using Common.Core._Series;
using Common.Core._Series.Episodes.Notes;
using Common.Core.PhotoPropagers;
using Common.PageParsers;
using Common.Datas.CollectionFactories.Activities;
using Common.Factories;
using Common.Notes;
using Common.Notes.Patterns;
using Common.Suggestions.Movies;
using Common.Suggestions.Movies.FavoritesActors;
using Common.Updaters.Accounts;
using Common.Updaters.Activities;
using Common.Updaters.Activities.Critics;
using Common.Updaters.Comments;
using Common.Updaters.Likers;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Common.Updaters.Persons;
using Common.Updaters.Users;
using Common.Updaters._News;
using Common.Updaters._Series;
using Common.Updaters._Series.Seasons;
using Common.Updaters._Series.Seasons.Episodes;

using Unity;

using Evrifen.Service.Utilities;
using Evrifen.Service.Utilities.Emails;
using Evrifen.Service.Utilities.PhoneNumber;
using Common.SharedObject;
using Common.SharedObject.Award;
using Common.SharedObject.ESeries;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Subscribtions;
using Common.SharedObject.PersonBases;

using Common.Providers.FNews;
using Common.Providers.Movies;
using Common.Providers.Persons;
using Common.Providers.Tags;
using Common.Providers.Users;
using Common.Providers._Series;

namespace Common.Containers
{
    /// <summary>
    /// Has no instance state, so all access goes through the static GetContainer. Nothing here lets
    /// a caller reset or rebuild the container once it exists.
    /// </summary>
    public class UnityContainerCommon
    {
        /// <summary>
        /// The Lazy is built with only a factory, so it runs that factory at most once, even when
        /// several threads call GetContainer at the same time; the other threads wait for the
        /// result. If RegisterTypes throws, the Lazy caches the exception, and every later
        /// GetContainer call rethrows it instead of trying again.
        /// </summary>
        private static readonly Lazy<IUnityContainer> Container =
            new Lazy<IUnityContainer>(() =>
            {
                // The container is a local variable until every registration is done, so no caller
                // can get hold of a partly filled container.
                var container = new UnityContainer();
                RegisterTypes(container);

                // This instance becomes Container.Value for the life of the process and is handed
                // out to every caller.
                return container;
            }
            );

        /// <summary>
        /// Returns the shared container, which callers use to resolve implementations instead of
        /// constructing them directly. Types registered without a lifetime manager give a new
        /// instance on each Resolve. The logger instance and the types registered with
        /// ContainerControlledLifetimeManager are shared by all resolves from this container.
        /// </summary>
        public static IUnityContainer GetContainer()
        {
            // The first access triggers the Lazy factory and so the whole of RegisterTypes. Every
            // later access returns the container that is already built.
            return Container.Value;
        }

        /// <summary>
        /// Only records mappings; Unity builds no object until something is resolved. A missing
        /// dependency or an unmatched constructor therefore shows up at Resolve time, not while
        /// this method runs. Registering the same interface and name a second time replaces the
        /// earlier mapping, so for any interface and name pair the last registration wins.
        /// </summary>
        private static void RegisterTypes(IUnityContainer container)
        {
            // One logger instance named "Common" is registered. Every
            // ResolvedParameter<NLog.ILogger> below receives this same object rather than a logger
            // of its own.
            container.RegisterInstance<NLog.ILogger>(NLog.LogManager.GetLogger("Common"));

            #region Critics

            // Makes Unity use the constructor whose single parameter is an NLog.ILogger and fill
            // it with the logger registered above. This object is applied only to
            // SeriesListProvider. The other registrations that take a logger build an equivalent
            // InjectionConstructor inline.
            var constructorInjectionLogger = new InjectionConstructor(new ResolvedParameter<NLog.ILogger>());

            // A registration with no injection member leaves the constructor choice to Unity.
            // Unless a constructor is marked for injection, Unity takes the one with the most
            // parameters and resolves each parameter from this container.
            container.RegisterType<IUserEvaluatedItemsCompressor, UserEvaluatedItemsCompressor>();
            container.RegisterType<IUserEvaluatedItemsProcessor, UserEvaluatedItemsProcessor>();
            container.RegisterType<IPrincipalCriticFinder, PrincipalCriticFinder>();
            container.RegisterType<ICategoryEvaluatedElementFinder, CategoryEvaluatedElementFinder>();
            // The explicit InjectionConstructor makes Unity call the builder's constructor that
            // takes only a logger, even if a longer constructor exists. If the class loses that
            // one-argument constructor, resolving this interface fails.
            container.RegisterType<IMovieCriticsResponseBuilder, MovieCriticsResponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<ISeriesCriticsReponseBuilder, SeriesCriticsReponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<ISeasonCriticsResponseBuilder, SeasonCriticsResponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IEpisodeCriticsResponseBuilder, EpisodeCriticsResponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IFilmFullCriticsResponseBuilder, FilmFullCriticsResponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IFilmCriticsResponseBuilder, FilmCriticsResponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IUserIdsFromCriticsFinder, UserIdsFromCriticsFinder>();
            container.RegisterType<IUserIdsFromLocalCriticsFinder, UserIdsFromLocalCriticsFinder>();
            container.RegisterType<IUserIdsFromRolesFinder, UserIdsFromRolesFinder>();
            container.RegisterType<ICriticItemGeneralResponseBuilder, CriticItemGeneralResponseBuilder>();
            container.RegisterType<ICriticItemCategoryResponseBuilder, CriticItemCategoryResponseBuilder>();
            container.RegisterType<ICriticItemRoleResponseBuilder, CriticItemRoleResponseBuilder>();
            // The summary builders for movies, series, seasons and episodes follow the same rule
            // as the full builders: each must keep a constructor that takes just the logger.
            container.RegisterType<IMovieCriticsSummaryResponseBuilder, MovieCriticsSummaryResponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<ISeriesCriticsSummaryResponseBuilder, SeriesCriticsSummaryResponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<ISeasonCriticsSummaryResponseBuilder, SeasonCriticsSummaryResponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IEpisodeCriticsSummaryResponseBuilder, EpisodeCriticsSummaryResponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<ICriticItemSummaryResponseBuilder, CriticItemSummaryResponseBuilder>();
            // The region labels only group lines in the editor. The photo, liking and note
            // mappings placed here behave like any other registration.
            container.RegisterType<ISeasonAllPhotosProvider, SeasonAllPhotosProvider>();
            container.RegisterType<ISeriesAllPhotosProvider, SeriesAllPhotosProvider>();
            container.RegisterType<IPhotosRandomProvider, PhotosRandomProvider>();
            container.RegisterType<IActorBaseCleaner, ActorBaseCleaner>();
            container.RegisterType<IEpisodeRolePhotosProvider, EpisodeRolePhotosProvider>();
            container.RegisterType<IGlobalNoteProvider, GlobalNoteProvider>();
            container.RegisterType<IEpisodeLikedFinder, EpisodeLikedFinder>();
            container.RegisterType<IEpisodeLikedFactory, EpisodeLikedFactory>();
            container.RegisterType<ISeasonLikedFactory, SeasonLikedFactory>();
            container.RegisterType<IEpisodeCategoryNoteAdderProvider, EpisodeCategoryNoteAdderProvider>();
            container.RegisterType<ICommentAdderProvider, CommentAdderProvider>();
            container.RegisterType<IEpisodeRoleNoteAdderProvider, EpisodeRoleNoteAdderProvider>();
            container.RegisterType<IFilmEvaluatedItemAdder, FilmEvaluatedItemAdder>();
            container.RegisterType<IFilmActorEvaluatedItemAdder, FilmActorEvaluatedItemAdder>();
            container.RegisterType<ICriticAdderProvider, CriticAdderProvider>();
            container.RegisterType<IEpisodeAdderProvider, EpisodeAdderProvider>();
            container.RegisterType<ISeasonAdderProvider, SeasonAdderProvider>();
            container.RegisterType<ISeriesLikedAdderProvider, SeriesLikedAdderProvider>();
            container.RegisterType<IEpisodeRoleHandler, EpisodeRoleHandler>();
            container.RegisterType<IEpisodeCategoryHandler, EpisodeCategoryHandler>();
            container.RegisterType<IFilmCategoryEvaluatedAddProvider, FilmCategoryEvaluatedAddProvider>();
            container.RegisterType<IEpisodeRoleItemFinder, EpisodeRoleItemFinder>();
            container.RegisterType<IEvaluatedRoleFinder, EvaluatedRoleFinder>();
            container.RegisterType<IRoleLikedItemAdder, RoleLikedItemAdder>();
            container.RegisterType<IFilmLikedItemAdder, FilmLikedItemAdder>();
            // IEpisodeItemFinder has only this one registration in the method, so an unnamed
            // resolve of it always yields EpisodeCategoryItemFinder.
            container.RegisterType<IEpisodeItemFinder, EpisodeCategoryItemFinder>();
            container.RegisterType<ISeasonLiker, SeasonLiker>();
            container.RegisterType<IEpisodeLiker, EpisodeLiker>();
            container.RegisterType<ICommentOnCriticFilmFactory, CommentOnCriticFilmFactory>();
            container.RegisterType<IEpisodeCommentHandler, EpisodeCommentHandler>();
            container.RegisterType<ISeasonCommentHandler, SeasonCommentHandler>();
            container.RegisterType<IEpisodeCriticCommentHandler, EpisodeCriticCommentHandler>();
            container.RegisterType<ISeasonCriticCommentHandler, SeasonCriticCommentHandler>();

            // Named registration: the name is the enum member's text. Resolving
            // IFilmCriticCommentHandler with CriticFilmType.Movie.ToString() returns
            // MovieCriticCommentHandler, and with Series it returns SeriesCriticCommentHandler. No
            // unnamed mapping is added for this interface here. Renaming the enum member changes
            // the key, so a caller that resolves with a literal string would stop matching.
            container.RegisterType<IFilmCriticCommentHandler, MovieCriticCommentHandler>(CriticFilmType.Movie.ToString());
            container.RegisterType<IFilmCriticCommentHandler, SeriesCriticCommentHandler>(CriticFilmType.Series.ToString());

            // Uses the same key scheme as the comment handlers: the CriticFilmType member chooses
            // between the movie liker and the series liker.
            container.RegisterType<IFilmCriticLiker, MovieCriticLiker>(CriticFilmType.Movie.ToString());
            container.RegisterType<IFilmCriticLiker, SeriesCriticLiker>(CriticFilmType.Series.ToString());

            container.RegisterType<ISeasonCriticLiker, SeasonCriticLiker>();
            container.RegisterType<IEpisodeCriticLiker, EpisodeCriticLiker>();
            container.RegisterType<IUserEpisodeCriticFinder, UserEpisodeCriticFinder>();
            container.RegisterType<IUserSeasonCriticFinder, UserSeasonCriticFinder>();

            // Also keyed by CriticFilmType, so the kind of film a caller holds decides which
            // finder looks up that user's critic.
            container.RegisterType<IUserFilmCriticFinder, UserMovieCriticFinder>(CriticFilmType.Movie.ToString());
            container.RegisterType<IUserFilmCriticFinder, UserSeriesCriticFinder>(CriticFilmType.Series.ToString());
            container.RegisterType<ILikeOnCriticFilmFactory, LikeOnCriticFilmFactory>();
            container.RegisterType<ICriticOnFilmFactory, CriticOnFilmFactory>();
            container.RegisterType<ISeasonNoteCriticHandler, SeasonNoteCriticHandler>();
            container.RegisterType<IEpisodeCriticHandler, EpisodeCriticHandler>();
            container.RegisterType<IUserCriticsBuilder, UserCriticsBuilder>();
            container.RegisterType<IFilmCriticsBuilder, FilmCriticsBuilder>();

            // Series is registered before movie here, but the order has no effect because each
            // implementation has its own name.
            container.RegisterType<INoteCriticFilmHandler, SeriesNoteCriticHandler>(CriticFilmType.Series.ToString());
            container.RegisterType<INoteCriticFilmHandler, MovieNoteCriticHandler>(CriticFilmType.Movie.ToString());

            #endregion

            #region Common

            container.RegisterType<IFilmBaseFactory, FilmBaseFactory>();
            container.RegisterType<IElementBaseLikedFactory, ElementBaseLikedFactory>();
            container.RegisterType<ISeriesLikedFactory, SeriesLikedFactory>();
            container.RegisterType<ISeriesBuilder, SeriesBuilder>();
            container.RegisterType<IEpisodeFactory, EpisodeFactory>();
            container.RegisterType<ISeasonFactory, SeasonFactory>();
            container.RegisterType<ISeriesUpdater, SeriesUpdater>();
            // Reuses the logger-only constructor selection built above instead of an inline one.
            container.RegisterType<ISeriesListProvider, SeriesListProvider>(constructorInjectionLogger);
            container.RegisterType<ISeriesClassificationProvider, SeriesClassificationProvider>();
            container.RegisterType<ISeriesClassificationUpdater, SeriesClassificationUpdater>();
            container.RegisterType<IVideoFactory, VideoFactory>();
            container.RegisterType<IPhotoFactory, PhotoFactory>();
            container.RegisterType<IPageResultProvider, PageResultProvider>();
            container.RegisterType<ISeriesProvider, SeriesProvider>();
            // CompletePersonBuilder is tied to its logger-only constructor. CompletMovieBuilder on
            // the next line has no such constraint, so Unity picks its constructor by the default
            // rule.
            container.RegisterType<ICompletePersonBuilder, CompletePersonBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<ICompleteMovieBuilder, CompletMovieBuilder>();
            container.RegisterType<IEpisodeWithGlobalNoteBuilder, EpisodeWithGlobalNoteBuilder>();
            container.RegisterType<IMovieWithUserGlobalNoteBuilder, MovieWithUserGlobalNoteBuilder>();
            // Keyed by ItemLikedEntitiesCheckerType. The Movie and Series members select the
            // checker for that kind of item.
            container.RegisterType<IItemLikedEntitiesChecker, MovieLikedEntitiesChecker>(ItemLikedEntitiesCheckerType.Movie.ToString());
            container.RegisterType<IItemLikedEntitiesChecker, SeriesLikedEntitiesChecker>(ItemLikedEntitiesCheckerType.Series.ToString());
            container.RegisterType<IUserMovieNoteBuilder, UserMovieNoteBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IUserMovieNoteItemBuilder, UserMovieNoteItemBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IUserEpisodeNoteResponseBuilder, UserEpisodeNoteResponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IUserEpisodeNoteItemResponseBuilder, UserEpisodeNoteItemResponseBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IAccountBuilder, AccountBuilder>();
            container.RegisterType<IExternalAuthenticationBuilder, ExternalAuthenticationBuilder>();
            container.RegisterType<IExternalAuthFactory, ExternalAuthFactory>();
            container.RegisterType<IMovieUpdater, MovieUpdater>();
            // Makes Unity use the constructor that takes a SubscribtionItems and resolve that
            // argument from the container. SubscribtionItems must therefore be something Unity can
            // build or find registered.
            container.RegisterType<ISubscriptionHandler, SubscriptionHandler>(new InjectionConstructor(new ResolvedParameter<SubscribtionItems>()));
            // Three reaction finders keyed by ReactionActivityType. For example,
            // ReactionActivityType.RoleNote.ToString() resolves
            // ReactionOnCommentRoleNoteActivityFinder.
            container.RegisterType<IReactionActivityFinder, ReactionOnCommentCategoryActivityFinder>(ReactionActivityType.CategoryNote.ToString());
            container.RegisterType<IReactionActivityFinder, ReactionOnCommentMovieActivityFinder>(ReactionActivityType.Movie.ToString());
            container.RegisterType<IReactionActivityFinder, ReactionOnCommentRoleNoteActivityFinder>(ReactionActivityType.RoleNote.ToString());
            container.RegisterType<INoteOnItemCategoryActivityFinder, NoteOnItemCategoryActivityFinder>();
            container.RegisterType<INoteOnRoleRoleActivityFinder, NoteOnMovieRoleActivityFinder>();
            // Unnamed mapping that exists alongside the Actor and Category named mappings
            // registered further down. An unnamed resolve returns LikeOnRoleNoteActivityFinder,
            // the same class the Actor key gives.
            container.RegisterType<ILikeOnItemNoteActivityFinder, LikeOnRoleNoteActivityFinder>();
            // Five finders keyed by LikeOnEnityActivityType. For example,
            // LikeOnEnityActivityType.Season.ToString() resolves LikeOnSeasonActivityFinder, and
            // Episode resolves LikeOnEpisodeActivityFinder.
            container.RegisterType<ILikeOnEnityActivityFinder, LikeOnMovieActivityFinder>(LikeOnEnityActivityType.Movies.ToString());
            container.RegisterType<ILikeOnEnityActivityFinder, LikeOnNewsActivityFinder>(LikeOnEnityActivityType.News.ToString());
            container.RegisterType<ILikeOnEnityActivityFinder, LikeOnSeriesActivityFinder>(LikeOnEnityActivityType.Series.ToString());
            container.RegisterType<ILikeOnEnityActivityFinder, LikeOnSeasonActivityFinder>(LikeOnEnityActivityType.Season.ToString());
            container.RegisterType<ILikeOnEnityActivityFinder, LikeOnEpisodeActivityFinder>(LikeOnEnityActivityType.Episode.ToString());
            container.RegisterType<ICriticOnEntityActivityFinder, CriticOnEntityActivityFinder>();
            container.RegisterType<ILikeCriticOnEntityActivityFinder, LikeCriticOnEntityActivityFinder>();
            // ElementNoterType keys the like finders here and also the movie element noters
            // further down, so one member name picks matching role or category variants in both
            // places.
            container.RegisterType<ILikeOnItemNoteActivityFinder, LikeOnRoleNoteActivityFinder>(ElementNoterType.Actor.ToString());
            container.RegisterType<ILikeOnItemNoteActivityFinder, LikeOnCategoryNoteActivityFinder>(ElementNoterType.Category.ToString());
            container.RegisterType<ICommentActivityFinder, CommentActivityFinder>();
            // Keyed by MovieActivityFinder members. An unnamed mapping to
            // AddAsFavoriteMovieActivityFinder is added later, so a resolve without a name also
            // gets the favorite finder.
            container.RegisterType<IMovieActivityFinder, AddAsFavoriteMovieActivityFinder>(MovieActivityFinder.AddAsFavorite.ToString());
            container.RegisterType<IMovieActivityFinder, AddAsMovieAreadyWatchedActivityFinder>(MovieActivityFinder.AddAsMovieAreadyWatched.ToString());
            container.RegisterType<IMovieActivityFinder, AddAsMovieToWatchActivityFinder>(MovieActivityFinder.AddAsMovieToWatch.ToString());
            container.RegisterType<IPersonBaseFactory, PersonBaseFactory>();
            container.RegisterType<INewsBuilder, NewsBuilder>();
            container.RegisterType<IFavoritesActorsBuider, FavoritesActorsBuider>();
            container.RegisterType<INewsProvider, NewsProvider>();
            container.RegisterType<IActivityResponseFactory, ActivityResponseFactory>();
            container.RegisterType<IRoleLikedBuilder, RoleLikedBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IMovieReminderBuilder, MovieReminderBuilder>();
            container.RegisterType<IMovieReminderBuilder, MovieReminderBuilder>();
            container.RegisterType<IVodWithImageFactory, VodWithImageFactory>();
            container.RegisterType<IItemLikedWithImageFactory, MovieItemLikedWithImageFactory>();
            container.RegisterType<IEvaluatedFilmWithImageFactory, EvaluatedFilmWithImageFactory>();
            container.RegisterType<IMoviesToSuggestCompileSetupper, MoviesToSuggestCompileSetupper>();
            container.RegisterType<IMovieLikedPatternHandler, MovieLikedPatternHandler>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IMovieLikedByUserIdFinder, MovieLikedByUserIdFinder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IMovieLikedByUserFinder, MovieLikedByUserFinder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IMovieLikedPatternBuilder, MovieLikedPatternBuilder>();
            container.RegisterType<IPersonsPhotoFixer, PersonsPhotoFixer>();
            container.RegisterType<IPersonsProvider, PersonsProvider>();
            container.RegisterType<IPersonUpdater, PersonUpdater>();
            // Named and container-controlled. The first Resolve with
            // CollectionLoaderType.Vod.ToString() builds the loader, and every later Resolve with
            // that name returns the same instance while the container lives, which here is the
            // whole process. The constructor with one string parameter is chosen, and the Type
            // argument tells Unity to resolve that string from the container. Each of the three
            // loaders gets its own lifetime manager, so they are three separate shared instances.
            container.RegisterType<ICollectionLoader, VodsCollectionLoader>(CollectionLoaderType.Vod.ToString(), new ContainerControlledLifetimeManager(), new InjectionConstructor(typeof(string)));
            container.RegisterType<ICollectionLoader, AwardsCollectionLoader>(CollectionLoaderType.Award.ToString(), new ContainerControlledLifetimeManager(), new InjectionConstructor(typeof(string)));
            container.RegisterType<ICollectionLoader, CategoryCollectionLoader>(CollectionLoaderType.Category.ToString(), new ContainerControlledLifetimeManager(), new InjectionConstructor(typeof(string)));
            container.RegisterType<ISuggestedAwardsProvider, SuggestedAwardsProvider>();
            container.RegisterType<ISuggestedUserMoviesBuilder, SuggestedUserMoviesBuilder>();
            container.RegisterType<ISuggestedUserMovieBuilder, SuggestedUserMovieBuilder>();
            container.RegisterType<IMoviesSuggestionProvider, MoviesSuggestionProvider>();
            container.RegisterType<ISuggestedActorsBuilder, SuggestedActorsBuilder>();
            container.RegisterType<IUserTagsBuilder, UserTagsBuilder>();
            container.RegisterType<INoUserTagsBuilder, NoUserTagsBuilder>();
            container.RegisterType<ITagSamplesFormator, TagSamplesFormator>();
            // The tag builders, validator and suggestion builder that take the logger are bound to
            // their logger-only constructors. The other tag types use the default constructor
            // choice.
            container.RegisterType<IUserEntityTagsBuilder, UserEntityTagsBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IUserTagsValidator, UserTagsValidator>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IEntityTagsSuggestionBuilder, EntityTagsSuggestionBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<ITagsProvider, TagsProvider>();
            // Keyed by PreferenceType: Category resolves UserCategeoryPreferenceBuilder and Tag
            // resolves UserTagPreferenceBuilder.
            container.RegisterType<IUserPreferenceBuilder, UserCategeoryPreferenceBuilder>(PreferenceType.Category.ToString());
            container.RegisterType<IUserPreferenceBuilder, UserTagPreferenceBuilder>(PreferenceType.Tag.ToString());
            // Makes Unity use the constructor whose single parameter is a PreferenceType and
            // leaves Unity to supply that value.
            container.RegisterType<IUserPreferencesHandler, UserPreferencesHandler>(new InjectionConstructor(new ResolvedParameter<PreferenceType>()));
            container.RegisterType<IElementLikedEntityFactory, ElementLikedEntityFactory>();
            container.RegisterType<IContactSuggestionProvider, ContactSuggestionProvider>();
            container.RegisterType<IContactSuggestionBuilder, ContactSuggestionBuilder>();
            container.RegisterType<IUserTrackingBuilder, UserTrackingBuilder>();
            container.RegisterType<IUserTrackingProvider, UserTrackingProvider>();
            container.RegisterType<IUserTrackingFactory, UserTrackingFactory>();
            container.RegisterType<IUserTrackingUpdater, UserTrackingUpdater>();
            container.RegisterType<IUserSubscribtionsFactory, UserSubscribtionsFactory>();
            // Subscription managers are keyed by SubscribtionsManagerType, Users or Movies.
            container.RegisterType<ISubscribtionsManager, UsersSubscribtionsManager>(SubscribtionsManagerType.Users.ToString());
            container.RegisterType<ISubscribtionsManager, MoviesSubscribtionsManager>(SubscribtionsManagerType.Movies.ToString());
            container.RegisterType<ISeriesDataReducer, SeriesDataReducer>();
            container.RegisterType<ISeasonDataReducer, SeasonDataReducer>();
            container.RegisterType<IEpisodeDataReducer, EpisodeDataReducer>();
            // Keyed by MovieDataReducerType. Basic gives the plain reducer and WithNote gives
            // MovieWithNoteDataReducer. The series, season, episode and user reducers have a
            // single unnamed mapping each.
            container.RegisterType<IMovieDataReducer, MovieDataReducer>(MovieDataReducerType.Basic.ToString());
            container.RegisterType<IMovieDataReducer, MovieWithNoteDataReducer>(MovieDataReducerType.WithNote.ToString());
            container.RegisterType<IUserDataReducer, UserDataReducer>();
            // This unnamed IMovieActivityFinder mapping is the one an unnamed resolve returns. The
            // named mappings above are still reached by their MovieActivityFinder keys.
            container.RegisterType<IMovieActivityFinder, AddAsFavoriteMovieActivityFinder>();
            container.RegisterType<IUserActivityBuilder, UserActivityBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IUserActivitiesProvider, UserActivitiesProvider>();
            container.RegisterType<IAllUserActivitiesBuilder, AllUserActivitiesBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IMovieCommentActivitiesBuilder, MovieCommentActivitiesBuilder>(new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            // A name and an InjectionConstructor combined. UserOnly and UserCommunity choose the
            // builder, and both builders are created through their logger-only constructor.
            container.RegisterType<IUserActivitiesBuilder, UserActivitiesBuilder>(UserActivitiesBuilderType.UserOnly.ToString(), new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            container.RegisterType<IUserActivitiesBuilder, UserCommunityActivitiesBuilder>(UserActivitiesBuilderType.UserCommunity.ToString(), new InjectionConstructor(new ResolvedParameter<NLog.ILogger>()));
            // Makes Unity use the constructor that takes a Cinema and resolve that argument from
            // the container.
            container.RegisterType<IEvaluateItemFinder, EvaluateItemFinder>(new InjectionConstructor(new ResolvedParameter<Cinema>()));
            // Extractors are keyed by ActivitiesEntityType. The bulk loaders below are keyed by
            // ActivityEntityType, a different enum, so each lookup has to use the member names of
            // the enum that matches its interface.
            container.RegisterType<IActivitiesEntityIdsExtractor, ActivitiesUserIdsExtractor>(ActivitiesEntityType.User.ToString());
            container.RegisterType<IActivitiesEntityIdsExtractor, ActivitiesMovieIdsExtractor>(ActivitiesEntityType.Movie.ToString());
            container.RegisterType<IActivitiesEntityIdsExtractor, ActivitiesSeriesIdsExtractor>(ActivitiesEntityType.Series.ToString());
            container.RegisterType<IActivitiesBulkLoader, ActivitiesSeriesBulkLoader>(ActivityEntityType.Series.ToString());
            container.RegisterType<IActivitiesBulkLoader, ActivitiesUsersBulkLoader>(ActivityEntityType.User.ToString());
            container.RegisterType<IActivitiesBulkLoader, ActivitiesMoviesBulkLoader>(ActivityEntityType.Movie.ToString());

            // Shared argument list for every activity response builder below. It selects the
            // constructor taking (ILogger, ActivityData, ICollection<IActivitiesBulkLoader>) in
            // that order, and each argument is resolved from the container. Every builder class
            // must keep exactly that signature, or resolving its key fails.
            var responseBuilderArgs = new object[] { new ResolvedParameter<NLog.ILogger>(), new ResolvedParameter<ActivityData>(), new ResolvedParameter<System.Collections.Generic.ICollection<Common.Core.Activities.BulkLoaders.IActivitiesBulkLoader>>() };

            // Keyed by ActivityModelType: the member name of an activity's model type picks its
            // builder. For example, ActivityModelType.LikeOnNews.ToString() resolves
            // LikeOnNewsResponseBuilder. A new model type needs its own line here using the shared
            // argument list.
            container.RegisterType<IActivityResponseBuilder, CriticOnMovieResponseBuilder>(ActivityModelType.CriticOnMovie.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CriticOnSeriesResponseBuilder>(ActivityModelType.CriticOnSeries.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CriticOnSeasonResponseBuilder>(ActivityModelType.CriticOnSeason.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CriticOnEpisodeResponseBuilder>(ActivityModelType.CriticOnEpisode.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnCriticMovieResponseBuilder>(ActivityModelType.LikeOnCriticMovie.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnCriticSeriesResponseBuilder>(ActivityModelType.LikeOnCriticSeries.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnCriticSeasonResponseBuilder>(ActivityModelType.LikeOnCriticSeason.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnCriticEpisodeResponseBuilder>(ActivityModelType.LikeOnCriticEpisode.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnCriticMovieResponseBuilder>(ActivityModelType.CommentOnCriticMovie.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnCriticSeriesResponseBuilder>(ActivityModelType.CommentOnCriticSeries.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnCriticSeasonResponseBuilder>(ActivityModelType.CommentOnCriticSeason.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnCriticEpisodeResponseBuilder>(ActivityModelType.CommentOnCriticEpisode.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnEpisodeResponseBuilder>(ActivityModelType.CommentOnEpisode.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnSeasonResponseBuilder>(ActivityModelType.CommentOnSeason.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnSeriesResponseBuilder>(ActivityModelType.CommentOnSeries.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnNewsResponseBuilder>(ActivityModelType.CommentOnNews.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnNewsResponseBuilder>(ActivityModelType.LikeOnNews.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnSeriesResponseBuilder>(ActivityModelType.LikeOnSeries.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnSeasonResponseBuilder>(ActivityModelType.LikeOnSeason.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnEpisodeResponseBuilder>(ActivityModelType.LikeOnEpisode.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, NoteOnEpisodeRoleResponseBuilder>(ActivityModelType.NoteOnEpisodeRole.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, NoteOnEpisodeCategoryResponseBuilder>(ActivityModelType.NoteOnEpisodeCategory.ToString(), new InjectionConstructor(responseBuilderArgs));
            // The key does not spell out the class name: LikeOnEpisodeRole resolves
            // LikeOnEpisodeRoleNoteResponseBuilder, and CommentOnEpisodeRole on the next line
            // resolves the CommentOnEpisodeRoleNote builder.
            container.RegisterType<IActivityResponseBuilder, LikeOnEpisodeRoleNoteResponseBuilder>(ActivityModelType.LikeOnEpisodeRole.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnEpisodeRoleNoteResponseBuilder>(ActivityModelType.CommentOnEpisodeRole.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnEpisodeCategoryNoteResponseBuilder>(ActivityModelType.LikeOnEpisodeCategory.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnEpisodeCategoryNoteResponseBuilder>(ActivityModelType.CommentOnEpisodeCategory.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnMovieResponseBuilder>(ActivityModelType.CommentOnMovie.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnCategoryNoteResponseBuilder>(ActivityModelType.CommentOnCategoryNote.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, CommentOnRoleNoteResponseBuilder>(ActivityModelType.CommentOnRoleNote.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, ReactionOnCommentCategoryNoteResponseBuilder>(ActivityModelType.ReactionOnCommentCategoryNote.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, ReactionOnCommentMovieResponseBuilder>(ActivityModelType.ReactionOnCommentMovie.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, ReactionOnCommentRoleNoteResponseBuilder>(ActivityModelType.ReactionOnCommentRoleNote.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnMovieResponseBuilder>(ActivityModelType.LikeOnMovie.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnCategoryNoteResponseBuilder>(ActivityModelType.LikeOnCategoryNote.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, LikeOnRoleNoteResponseBuilder>(ActivityModelType.LikeOnRoleNote.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, NoteOnMovieCategoryResponseBuilder>(ActivityModelType.NoteOnMovieCategory.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, NoteOnMovieRoleResponseBuilder>(ActivityModelType.NoteOnMovieRole.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, AddAsMovieToWatchResponseBuilder>(ActivityModelType.AddAsMovieToWatch.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, AddAsFavoriteMovieResponseBuilder>(ActivityModelType.AddAsFavoriteMovie.ToString(), new InjectionConstructor(responseBuilderArgs));
            container.RegisterType<IActivityResponseBuilder, AddAsMovieAreadyWatchedResponseBuilder>(ActivityModelType.AddAsMovieAreadyWatched.ToString(), new InjectionConstructor(responseBuilderArgs));

            // Shared argument list for most updaters below: the constructor that takes only a
            // UserConversations, resolved from the container.
            var activityUpdaterArgs = new object[] { new ResolvedParameter<UserConversations>() };

            container.RegisterType<ICommentOnCritricEpisodeActivityUpdater, CommentOnCritricEpisodeActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICommentOnCritricSeasonActivityUpdater, CommentOnCritricSeasonActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICommentOnCriticMovieActivityUpdater, CommentOnCriticMovieActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ILikeOnCritricEpisodeActivityUpdater, LikeOnCritricEpisodeActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ILikeOnCritricSeasonActivityUpdater, LikeOnCritricSeasonActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ILikeOnCritricFilmActivityUpdater, LikeOnCritricFilmActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICriticOnEpisodeActivityUpdater, CriticOnEpisodeActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICriticOnSeasonActivityUpdater, CriticOnSeasonActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            // The film-level critic interface maps to the movie updater. No other implementation
            // of ICriticOnFilmActivityUpdater is registered in this method.
            container.RegisterType<ICriticOnFilmActivityUpdater, CriticOnMovieActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            // ActivityUpdater has no injection member, so Unity picks its constructor by the
            // default rule and resolves each parameter from this container.
            container.RegisterType<IActivityUpdater, ActivityUpdater>();
            container.RegisterType<ILikeOnEpisodeActivityUpdater, LikeOnEpisodeActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ILikeOnSeasonActivityUpdater, LikeOnSeasonActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICommentOnEpisodeCategoryNoteUpdater, CommentOnEpisodeCategoryNoteUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<INoteOnEpisodeCategoryActivityUpdater, NoteOnEpisodeCategoryActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICommentOnEpisodeRoleNoteUpdater, CommentOnEpisodeRoleNoteUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ILikeOnEpisodeRoleNoteActivityUpdater, LikeOnEpisodeRoleNoteActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<INoteOnEpisodeRoleActivityUpdater, NoteOnEpisodeRoleActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ILikeOnEpisodeCategoryNoteActivityUpdater, LikeOnEpisodeCategoryNoteActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICommentOnEpisodeActivityUpdater, CommentOnEpisodeActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICommentOnSeasonActivityUpdater, CommentOnSeasonActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            // Keyed by CommentOnEntityActivityUpdaterType: News, Series or Movie selects the
            // updater.
            container.RegisterType<ICommentOnEntityActivityUpdater, CommentOnNewsActivityUpdater>(CommentOnEntityActivityUpdaterType.News.ToString(), new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICommentOnEntityActivityUpdater, CommentOnSeriesActivityUpdater>(CommentOnEntityActivityUpdaterType.Series.ToString(), new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICommentOnEntityActivityUpdater, CommentOnMovieActivityUpdater>(CommentOnEntityActivityUpdaterType.Movie.ToString(), new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICommentOnCategoryNoteUpdater, CommentOnCategoryNoteUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<IReactionOnCommentCategoryUpdater, ReactionOnCommentCategoryUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ICommentOnMovieRoleNoteUpdater, CommentOnRoleNoteUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<IReactionOnCommentRoleNoteUpdater, ReactionOnCommentRoleNoteUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<IReactionOnCommentMovieUpdater, ReactionOnCommentMovieUpdater>(new InjectionConstructor(activityUpdaterArgs));
            // These reuse LikeOnEnityActivityType, the enum that also keys the like finders, but
            // only Movies, Series and News are registered for this interface. A Season or Episode
            // key has no mapping here; season and episode likes use their own interfaces
            // registered above.
            container.RegisterType<ILikeOnEntityActivityUpdater, LikeOnMovieActivityUpdater>(LikeOnEnityActivityType.Movies.ToString(), new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ILikeOnEntityActivityUpdater, LikeOnSeriesActivityUpdater>(LikeOnEnityActivityType.Series.ToString(), new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ILikeOnEntityActivityUpdater, LikeOnNewsActivityUpdater>(LikeOnEnityActivityType.News.ToString(), new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ILikeOnCategoryNoteActivityUpdater, LikeOnCategoryNoteUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<ILikeOnMovieRoleNoteActivityUpdater, LikeOnMovieRoleNoteActivityUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<INoteOnMovieCategoryActivityUpdater, NoteOnMovieCategoryUpdater>(new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<INoteOnMovieRoleUpdater, NoteOnMovieRoleUpdater>(new InjectionConstructor(activityUpdaterArgs));
            // Keyed by ElementFilmType, the status given to a film. AreadySeen,
            // AlreadySeenAndLiked and AlreadySeenAndLoved all resolve
            // AddAsMovieAreadyWatchedActivityUpdater. AlreadySeenAndMyFavorite gets the favorite
            // updater and MustToSee gets the to-watch updater.
            container.RegisterType<IAddMovieActivityUpdater, AddAsFavoriteMovieActivityUpdater>(ElementFilmType.AlreadySeenAndMyFavorite.ToString(), new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<IAddMovieActivityUpdater, AddAsMovieAreadyWatchedActivityUpdater>(ElementFilmType.AreadySeen.ToString(), new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<IAddMovieActivityUpdater, AddAsMovieAreadyWatchedActivityUpdater>(ElementFilmType.AlreadySeenAndLiked.ToString(), new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<IAddMovieActivityUpdater, AddAsMovieAreadyWatchedActivityUpdater>(ElementFilmType.AlreadySeenAndLoved.ToString(), new InjectionConstructor(activityUpdaterArgs));
            // NotInterested maps to NothingActivityUpdater with no injection member. Unlike the
            // other statuses, it is not required to have a constructor that takes a
            // UserConversations.
            container.RegisterType<IAddMovieActivityUpdater, NothingActivityUpdater>(ElementFilmType.NotInterested.ToString());
            container.RegisterType<IAddMovieActivityUpdater, AddAsMovieToWatchActivityUpdater>(ElementFilmType.MustToSee.ToString(), new InjectionConstructor(activityUpdaterArgs));
            container.RegisterType<IActivityFactory, ActivityFactory>();
            // The adder and the updater for liked movies are bound inline to their
            // UserConversations constructors rather than through the shared argument list, with
            // the same effect.
            container.RegisterType<IMovieLikedAdderProvider, MovieLikedAdderProvider>(new InjectionConstructor(new ResolvedParameter<UserConversations>()));
            container.RegisterType<IMovieLikedUpdater, MovieLikedUpdater>(new InjectionConstructor(new ResolvedParameter<UserConversations>()));
            // The same class is registered under two names with different constructors. The
            // Identifier key builds RoleLikedFinder through its string constructor, and the User
            // key builds it through its UserConversations constructor. The name therefore decides
            // how the object is built as well as which class it is. MovieItemLikedFinder below
            // follows the same pattern.
            container.RegisterType<IItemLikedFinder, RoleLikedFinder>(ItemLikedFinderType.IdentifierRoleLiked.ToString(), new InjectionConstructor(new ResolvedParameter<string>()));
            container.RegisterType<IItemLikedFinder, RoleLikedFinder>(ItemLikedFinderType.UserRoleLiked.ToString(), new InjectionConstructor(new ResolvedParameter<UserConversations>()));
            container.RegisterType<IItemLikedFinder, MovieItemLikedFinder>(ItemLikedFinderType.IdentifierMovieItem.ToString(), new InjectionConstructor(new ResolvedParameter<string>()));
            container.RegisterType<IItemLikedFinder, MovieItemLikedFinder>(ItemLikedFinderType.UserMovieItem.ToString(), new InjectionConstructor(new ResolvedParameter<UserConversations>()));
            container.RegisterType<IFilmItemLikedFactory, FilmItemLikedFactory>();
            container.RegisterType<IRoleLikedFactory, RoleLikedFactory>();
            container.RegisterType<IEvaluateItemFactory, EvaluateItemFactory>();
            container.RegisterType<IEvaluatedRoleFactory, EvaluatedRoleFactory>();
            container.RegisterType<IMovieLikedFactory, MovieLikedFactory>();
            // Makes Unity use the constructor that takes an ICommentables and resolve that
            // argument from the container.
            container.RegisterType<ILocalCommentProvider, LocalCommentProvider>(new InjectionConstructor(new ResolvedParameter<ICommentables>()));
            container.RegisterType<ICommentFactory, CommentFactory>();
            container.RegisterType<ILikeFactory, LikeFactory>();
            container.RegisterType<IElementLikeBuilder, ElementLikeBuilder>();
            container.RegisterType<IElementCommentBuilder, ElementCommentBuilder>();
            // Keyed by ElementNoterType, Actor or Category. Both noters are built through a
            // constructor with two string parameters, each resolved from the container.
            container.RegisterType<IMovieElementNoter, MovieActorNoter>(ElementNoterType.Actor.ToString(), new InjectionConstructor(new ResolvedParameter<string>(), new ResolvedParameter<string>()));
            container.RegisterType<IMovieElementNoter, MovieCategoryNoter>(ElementNoterType.Category.ToString(), new InjectionConstructor(new ResolvedParameter<string>(), new ResolvedParameter<string>()));
            container.RegisterType<INewsUpdater, NewsUpdater>();
            // Comment handlers are keyed by EntityCommentHandlerType: News, Movie, Person or
            // Series.
            container.RegisterType<IEntityCommentHandler, NewsCommentHandler>(EntityCommentHandlerType.News.ToString());
            container.RegisterType<IEntityCommentHandler, MovieCommentHandler>(EntityCommentHandlerType.Movie.ToString());
            container.RegisterType<IEntityCommentHandler, PersonCommentHandler>(EntityCommentHandlerType.Person.ToString());
            container.RegisterType<IEntityCommentHandler, SeriesCommentHandler>(EntityCommentHandlerType.Series.ToString());
            // Likers are keyed by EntityLikerType, which has the same four member names as the
            // comment handlers but is a separate enum.
            container.RegisterType<IEntityLiker, NewsLiker>(EntityLikerType.News.ToString());
            container.RegisterType<IEntityLiker, MovieLiker>(EntityLikerType.Movie.ToString());
            container.RegisterType<IEntityLiker, PersonLiker>(EntityLikerType.Person.ToString());
            container.RegisterType<IEntityLiker, SeriesLiker>(EntityLikerType.Series.ToString());
            container.RegisterType<IMoviesProvider, MoviesProvider>();
            container.RegisterType<IUserMoviesProvider, UserMoviesProvider>();
            // Validators are keyed by ValidatorType: Emails resolves EmailValidator and
            // PhoneNumber resolves PhoneNumberValidator.
            container.RegisterType<IValidator, EmailValidator>(ValidatorType.Emails.ToString());
            container.RegisterType<IValidator, PhoneNumberValidator>(ValidatorType.PhoneNumber.ToString());
            container.RegisterType<IUserInvitationsManager, UserInvitationsManager>();
            container.RegisterType<IUserUpdater, UserUpdater>();
            // Scheduled movie providers are keyed by MoviesScheduledProviderType, AlwaysProjected
            // or ThisWeek.
            container.RegisterType<IMoviesScheduledProvider, MoviesAlwaysProjectedProvider>(MoviesScheduledProviderType.AlwaysProjected.ToString());
            container.RegisterType<IMoviesScheduledProvider, MoviesThisWeekProvider>(MoviesScheduledProviderType.ThisWeek.ToString());
            container.RegisterType<IUserProvider, UserProvider>();
            container.RegisterType<IPertinenceUserForMovie, PertinenceUserForMovie>();
            container.RegisterType<ILevelItemSearchableClassifier, LevelItemSearchableClassifier>();
            container.RegisterType<IPersonProfilPhotoPropagerFactory, PersonProfilPhotoPropagerFactory>();

            // Unnamed and container-controlled, so every resolve of IAwardClassification from this
            // container returns the same AwardClassification. Any state it holds is shared by all
            // callers, including callers on different threads.
            container.RegisterType<IAwardClassification, AwardClassification>(new ContainerControlledLifetimeManager());

            // Searcher factories are keyed by SearcherType. Global, Movie and Person each select a
            // factory, and there is no unnamed default for this interface.
            container.RegisterType<ISearcherFactory, GlobalSearcherFactory>(SearcherType.Global.ToString());
            container.RegisterType<ISearcherFactory, MoviesSearcherFactory>(SearcherType.Movie.ToString());
            container.RegisterType<ISearcherFactory, PersonsSearcherFactory>(SearcherType.Person.ToString());

            #endregion
        }


    }
}
