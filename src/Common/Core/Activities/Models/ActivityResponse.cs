/*
 * Defines the serializable payloads returned for feed activities. ActivityResponseFactory builds a
 * bare ActivityResponse holding the shared fields of a stored activity. Each subclass is then
 * built from that bare instance: its constructor copies the base values by reflection and stamps
 * its own activity Type. The caller then fills the type-specific parts, such as users, movies,
 * series or comments. The KnownType list lets a data contract serializer write any of these
 * subclasses where an ActivityResponse is declared.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using System;
using System.Runtime.Serialization;
using Common.SharedObject;
using System.Collections.Generic;
using Common.Core.Activities.Models.Critics;
using Common.SharedObject.ENews;
using Common.SharedObject.ESeries;

namespace Common.Core.Activities.Models
{
	// DataContractSerializer only accepts a derived instance in place of ActivityResponse when its
	// type is listed here, so a new response subclass needs its own KnownType entry or serializing
	// a collection holding it fails.
	[Serializable]
	[DataContract]
	[KnownType(typeof(CommentOnMovieResponse))]
	[KnownType(typeof(CommentOnRoleNoteResponse))]
	[KnownType(typeof(CommentOnCategoryNoteResponse))]
	[KnownType(typeof(ReactionOnCommentCategoryNoteResponse))]
	[KnownType(typeof(ReactionOnCommentMovieResponse))]
	[KnownType(typeof(ReactionOnCommentRoleNoteResponse))]

	[KnownType(typeof(LikeOnRoleNoteResponse))]
	[KnownType(typeof(LikeOnMovieResponse))]
	[KnownType(typeof(LikeOnCategoryNoteResponse))]

	[KnownType(typeof(NoteOnMovieCategoryResponse))]
	[KnownType(typeof(NoteOnMovieRoleResponse))]

	[KnownType(typeof(AddAsFavoriteMovieResponse))]
	[KnownType(typeof(AddAsMovieAreadyWatchedResponse))]
	[KnownType(typeof(AddAsMovieToWatchResponse))]

	[KnownType(typeof(LikeOnNewsResponse))]
	[KnownType(typeof(CommentOnNewsResponse))]

	#region Critic
	[KnownType(typeof(CriticOnMovieResponse))]
	[KnownType(typeof(CriticOnSeasonResponse))]
	[KnownType(typeof(CriticOnSeriesResponse))]
	[KnownType(typeof(CriticEpisodeResponse))]

	[KnownType(typeof(LikeOnCriticMovieResponse))]
	[KnownType(typeof(LikeOnCriticSeriesResponse))]
	[KnownType(typeof(LikeOnCriticSeasonResponse))]
	[KnownType(typeof(LikeOnCriticEpisodeResponse))]

	[KnownType(typeof(CommentOnCriticMovieResponse))]
	[KnownType(typeof(CommentOnCriticSeasonResponse))]
	[KnownType(typeof(CommentOnCriticEpisodeResponse))]
	[KnownType(typeof(CommentOnCriticSeriesResponse))]
	#endregion


	[KnownType(typeof(CommentOnSeriesResponse))]
	[KnownType(typeof(CommentOnSeasonResponse))]
	[KnownType(typeof(CommentOnEpisodeResponse))]

	[KnownType(typeof(LikeOnSeriesResponse))]
	[KnownType(typeof(LikeOnSeasonResponse))]
	[KnownType(typeof(LikeOnEpisodeResponse))]

	[KnownType(typeof(NoteOnEpisodeRoleNoteResponse))]
	[KnownType(typeof(NoteOnEpisodeCategoryNoteResponse))]

	[KnownType(typeof(LikeOnEpisodeRoleNoteResponse))]
	[KnownType(typeof(LikeOnEpisodeCategoryNoteResponse))]

	[KnownType(typeof(CommentOnEpisodeRoleNoteResponse))]
	[KnownType(typeof(CommentEpisodeCategoryNoteResponse))]


	public class ActivityResponse
	{
		// Used by the factory's object initializer; subclasses go through the copying constructor
		// instead.
		public ActivityResponse()
		{

		}

		// For each public property of the parent's runtime type, this looks up a same-named
		// property on the new object and copies the value, so a bare factory response passes on
		// Type, Id, UserId and Date. A null parent throws NullReferenceException at GetType.
		protected ActivityResponse(ActivityResponse parent)
		{
			var parentType = parent.GetType();

			foreach (var prop in parentType.GetProperties())
			{
				// A property the new type lacks gives null and is skipped; a same-named property
				// whose type cannot hold the parent's value makes SetValue throw.
				var ownProperty= GetType().GetProperty(prop.Name);

				// Values are assigned as they are, so reference-typed properties end up shared
				// between parent and copy rather than duplicated.
				ownProperty?.SetValue(this, prop.GetValue(parent, null), null);
			}
		}
		// The copied Type is overwritten by each subclass constructor, because the constructor
		// body runs after the base copy.
		[DataMember]
		public ActivityModelType Type { get; set; }
		[DataMember]
		public string Id { get; set; }
		[DataMember]
		public string UserId { get; set; }
		// Being a value type, an unset Date stays DateTime.MinValue and is still serialized.
		[DataMember]
		public DateTime Date { get; set; }

		
	}

	/// <summary>
	/// Maps a stored ActivityData to the bare base response that subclasses copy; a null activity
	/// throws NullReferenceException.
	/// </summary>
	public class ActivityResponseFactory : IActivityResponseFactory
	{
		public ActivityResponse Create(Datas.CollectionFactories.Activities.ActivityData activity)
		{
			// Type is not set here and stays at the enum default; for example Id "a1" with UserId
			// "u1" gets its Type of LikeOnMovie only once wrapped in a LikeOnMovieResponse.
			return new ActivityResponse
				{
					Id = activity.Id,
					UserId = activity.UserId,
					Date = activity.Date,
					
				};
		}
	}

	#region Add as favorite Movie
	[DataContract]
	public class AddAsFavoriteMovieResponse : ActivityResponse
	{
		public AddAsFavoriteMovieResponse(ActivityResponse parent): base(parent)
		{
			Type = ActivityModelType.AddAsFavoriteMovie;
			// Assigned after the base copy, so even a value copied from a parent of this same type
			// is replaced by this empty list.
			FavoritesMovies= new List<Cinema>();
		}
		[DataMember]
		public UserConversations User { get; set; }
		[DataMember]
		public Cinema Movie { get; set; }
		[DataMember]
		public List<Cinema> FavoritesMovies { get; set; }
	}
	#endregion

	#region Add as movie Aready Watched
	[DataContract]
	public class AddAsMovieAreadyWatchedResponse : ActivityResponse
	{
		public AddAsMovieAreadyWatchedResponse(ActivityResponse parent): base(parent)
		{
			Type = ActivityModelType.AddAsMovieAreadyWatched;
			// As with FavoritesMovies, an empty Notes list replaces anything copied from the
			// parent.
			this.Notes = new List<ElementBaseLiked>();
		}
		[DataMember]
		public UserConversations User { get; set; }
		[DataMember]
		public Cinema Movie { get; set; }
		[DataMember]
		public List<ElementBaseLiked> Notes { get; set; }
	}
	#endregion


	#region Add as movie To Watch
	[DataContract]
	public class AddAsMovieToWatchResponse : ActivityResponse
	{
		public AddAsMovieToWatchResponse(ActivityResponse parent): base(parent)
		{
			Type = ActivityModelType.AddAsMovieToWatch;
		}
		[DataMember]
		public UserConversations User { get; set; }
		[DataMember]
		public Cinema Movie { get; set; }
	}
	#endregion


	#region Comment of Episode Category Note Response
	[DataContract]
	public class CommentEpisodeCategoryNoteResponse : ActivityResponse
	{
		public CommentEpisodeCategoryNoteResponse(ActivityResponse parent) : base(parent)
		{
			Type = ActivityModelType.CommentOnEpisodeCategory;
		}
		[DataMember]
		public LocalComment Comment { get; set; }
		[DataMember]
		public Series Series { get; set; }
		[DataMember]
		public Season Season { get; set; }
		[DataMember]
		public EpisodeWithUserGlobalNote Episode { get; set; }
		[DataMember]
		public UserConversations Commentator { get; set; }
		[DataMember]
		public EvaluatedItem CategoryNote { get; set; }
		[DataMember]
		public UserConversations CategoryNoter { get; set; }
	}
	#endregion

	#region Comment of Episode Note Response
	[DataContract]
	public class CommentOnEpisodeRoleNoteResponse : ActivityResponse
	{
		public CommentOnEpisodeRoleNoteResponse(ActivityResponse parent) : base(parent)
		{
			Type = ActivityModelType.CommentOnEpisodeRole;
		}
		[DataMember]
		public LocalComment Comment { get; set; }

		[DataMember]
		public Series Series { get; set; }
		[DataMember]
		public Season Season { get; set; }
		[DataMember]
		public EpisodeWithUserGlobalNote Episode { get; set; }
		/// <summary>
		/// Unlike the list properties of the add-as responses, Photos is not set by the constructor
		/// and stays null until a caller assigns it.
		/// </summary>
		[DataMember]
		public List<Photo> Photos { get; set; }
		[DataMember]
		public UserConversations Commentator { get; set; }
		[DataMember]
		public EvaluatedItem RoleNote { get; set; }
		[DataMember]
		public UserConversations RoleNoter { get; set; }
	}
	#endregion

	#region Comment of News Response
	[DataContract]
	public class CommentOnNewsResponse : ActivityResponse
	{
		public CommentOnNewsResponse(ActivityResponse parent): base(parent)
		{
			Type = ActivityModelType.CommentOnNews;
		}
		[DataMember]
		public LocalComment Comment { get; set; }
		[DataMember]
		public UserNews News { get; set; }
		[DataMember]
		public UserConversations Commentator { get; set; }
	}
	#endregion

	#region Like On Category Note Response
	[DataContract]
	public class LikeOnCategoryNoteResponse : ActivityResponse
	{
		public LikeOnCategoryNoteResponse(ActivityResponse parent) : base(parent)
		{
			Type = ActivityModelType.LikeOnCategoryNote;
		}

		#region Properties
		[DataMember]
		public Like Like { get; set; }
		/// <summary>
		/// This Movie is a MovieWithUserGlobalNote, while LikeOnMovieResponse declares Movie as
		/// Cinema; copying between these two classes works only if the value is assignable to the
		/// target type.
		/// </summary>
		[DataMember]
		public MovieWithUserGlobalNote Movie { get; set; }

		[DataMember]
		public UserConversations Liker { get; set; }


		[DataMember]
		public EvaluatedItem CategoryNote { get; set; }
		[DataMember]
		public UserConversations CategoryNoter { get; set; }

		#endregion
	}
	#endregion


	#region Like On Episode Category Note Response
	[DataContract]
	public class LikeOnEpisodeCategoryNoteResponse : ActivityResponse
	{
		public LikeOnEpisodeCategoryNoteResponse(ActivityResponse parent) : base(parent)
		{
			Type = ActivityModelType.LikeOnEpisodeCategory;
		}

		#region Properties
		[DataMember]
		public Like Like { get; set; }

		[DataMember]
		public Series Series { get; set; }
		[DataMember]
		public Season Season { get; set; }
		[DataMember]
		public EpisodeWithUserGlobalNote Episode { get; set; }


		[DataMember]
		public UserConversations Liker { get; set; }


		/// <summary>
		/// Mirrors LikeOnCategoryNoteResponse, but places the note under Series, Season and Episode
		/// instead of a movie.
		/// </summary>
		[DataMember]
		public EvaluatedItem CategoryNote { get; set; }
		[DataMember]
		public UserConversations CategoryNoter { get; set; }

		#endregion
	}
	#endregion

	#region Like On Episode Role  Response
	[DataContract]
	public class LikeOnEpisodeRoleNoteResponse : ActivityResponse
	{
		public LikeOnEpisodeRoleNoteResponse(ActivityResponse parent) : base(parent)
		{
			Type = ActivityModelType.LikeOnEpisodeRole;
		}

		[DataMember]
		public Like Like { get; set; }
		[DataMember]
		public Series Series { get; set; }
		[DataMember]
		public Season Season { get; set; }
		[DataMember]
		public EpisodeWithUserGlobalNote Episode { get; set; }
		/// <summary>
		/// Also null until assigned; its List&lt;Photo&gt; type matches what
		/// PhotosRandomProvider.GetPhotos returns.
		/// </summary>
		[DataMember]
		public List<Photo> Photos { get; set; }
		[DataMember]
		public UserConversations Liker { get; set; }
		[DataMember]
		public EvaluatedItem RoleNote { get; set; }
		[DataMember]
		public UserConversations RoleNoter { get; set; }
	}
	#endregion

	#region Like On Movie Response
	[DataContract]
	public class LikeOnMovieResponse : ActivityResponse
	{
		public LikeOnMovieResponse(ActivityResponse parent): base(parent)
		{
			Type = ActivityModelType.LikeOnMovie;
		}

		#region Properties
		[DataMember]
		public Like Like { get; set; }
		[DataMember]
		public Cinema Movie { get; set; }

		[DataMember]
		public UserConversations Liker { get; set; }
		#endregion
	}
	#endregion

	#region Like On News Response
	[DataContract]
	public class LikeOnNewsResponse : ActivityResponse
	{
		public LikeOnNewsResponse(ActivityResponse parent): base(parent)
		{
			Type = ActivityModelType.LikeOnNews;
		}

		#region Properties
		[DataMember]
		public Like Like { get; set; }
		[DataMember]
		public UserNews News { get; set; }

		[DataMember]
		public UserConversations Liker { get; set; }
		#endregion
	}
	#endregion

	#region Like On Series Response
	[DataContract]
	public class LikeOnSeriesResponse : ActivityResponse
	{
		public LikeOnSeriesResponse(ActivityResponse parent):base(parent)
		{
			Type = ActivityModelType.LikeOnSeries;
		}

		#region Properties
		[DataMember]
		public Like Like { get; set; }
		[DataMember]
		public Series Series { get; set; }

		[DataMember]
		public UserConversations Liker { get; set; }
		#endregion
	}
	#endregion



	#region Like On Season Response
	[DataContract]
	public class LikeOnSeasonResponse : ActivityResponse
	{
		public LikeOnSeasonResponse(ActivityResponse parent): base(parent)
		{
			Type = ActivityModelType.LikeOnSeason;
		}

		#region Properties
		[DataMember]
		public Like Like { get; set; }
		[DataMember]
		public Series Series { get; set; }
		[DataMember]
		public Season Season { get; set; }

		[DataMember]
		public UserConversations Liker { get; set; }
		#endregion
	}
	#endregion

	#region Like On Episode Response
	[DataContract]
	public class LikeOnEpisodeResponse : ActivityResponse
	{
		public LikeOnEpisodeResponse(ActivityResponse parent): base(parent)
		{
			Type = ActivityModelType.LikeOnEpisode;
		}

		#region Properties
		[DataMember]
		public Like Like { get; set; }
		[DataMember]
		public Series Series { get; set; }
		[DataMember]
		public Season Season { get; set; }
		/// <summary>
		/// A plain Episode, matching the return type of EpisodeDataReducer.GetEpisode, whereas the
		/// episode note responses above use EpisodeWithUserGlobalNote.
		/// </summary>
		[DataMember]
		public Episode Episode { get; set; }

		[DataMember]
		public UserConversations Liker { get; set; }
		#endregion
	}
	#endregion

}
