/*
 * Extends the Film model with release, screening and search data. GetRoles turns the actors into
 * liked-role entries, one per distinct link, using a factory resolved from the Unity container.
 * The other helpers are read-only checks on the release date, the spectator note and actor links,
 * and they rely on inherited actor and note members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.Containers;
using Common.Core.Activities.BulkLoaders;
using Common.SharedObject.Conversations;
using Common.SharedObject.ESeries;
using Common.SharedObject.PersonBases;
using Common.SharedObject.Persons;
using Common.Updaters.Notes;
using MongoDB.Bson.Serialization.Attributes;
using MoreLinq;
using Unity;

namespace Common.SharedObject.Cinemas
{
	[Serializable]
	[DataContract]
	[BsonIgnoreExtraElements]
	public class Cinema : Film, ICinemaBase, IMovieSuggestable, IFilmFullCriticable, ILevelItemSearchable, IActivityEntityItem
	{
		public Cinema()
		{
			ProjectingDays = new List<DateTime>();
		}

		[DataMember]
		public DateTime ReleaseDate { get; set; }

		[DataMember]
		public int SeanceNumber { get; set; }

		[DataMember]
		public List<DateTime> ProjectingDays { get; set; }

		/// <summary>
		/// Serialized in data contracts but left out of MongoDB documents, so a reloaded cinema
		/// always starts at 0.
		/// </summary>
		[DataMember]
		[BsonIgnore]
		public int SearchPertinence { get; set; }

		public List<RoleLiked> GetRoles()
		{
			if (!HasActors())
			{
				return new List<RoleLiked>();
			}

			// The factory is resolved on every call, so it must be registered in the container
			// before GetRoles runs.
			var factory = UnityContainerCommon.GetContainer().Resolve<IRoleLikedFactory>();
			return Actors
				.Where(a => a != null)
				.DistinctBy(a => a.Link)
				.Select(a => factory.Create(new ActorBase(a)))
				.ToList();
		}

		public bool AreadyProjected()
		{
			// MinValue stands for an unset date and counts as not projected. The comparison uses
			// local time, so a ReleaseDate of yesterday returns true.
			return ReleaseDate != DateTime.MinValue && ReleaseDate <= DateTime.Now;
		}

		public bool HasMinSpectatorNote(int note)
		{
			return SpectatorNote >= note;
		}

		public bool HasActor(string link)
		{
			return HasActors() && Actors.Any(a => a?.Link == link);
		}

		public void SetsearchPertinence(int value)
		{
			SearchPertinence = value;
		}
	}
}
