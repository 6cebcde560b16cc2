/*
 * Holds a film's descriptive data, cast and crew lists, media, tags, awards and critic data, and
 * answers queries over them. The constructor gives every list property and the LocalCritics pack a
 * starting value, so a new film can be queried at once. SpectatorCritics, Photo and the nullable
 * fields start unset. The Has… methods guard against lists set to null later, and each Is… method
 * uses one of them before matching a person link against that role's list. GetAllParticipants is
 * virtual so Series can add the people from its seasons and episodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.Award;
using Common.SharedObject.Critics;
using Common.SharedObject.ESeries;
using Common.SharedObject.PersonBases;
using Common.SharedObject.PersonBases.TechnicianMembers;
using Common.Updaters.Notes;
using Evrifen.Service.Utilities;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MoreLinq;

namespace Common.SharedObject
{
	[Serializable]
	[BsonIgnoreExtraElements]
	[DataContract]
	[KnownType(typeof(Cinemas.Cinema))]
	[KnownType(typeof(Series))]
	public class Film : CommonEntity, IScriptedMedia, IFilmCriticable, Cinemas.IFilmBase, IFilmEvaluatable
	{
		public Film()
		{
			Categories = new List<CategoryBase>();
			Photos = new List<PhotoWithPersons>();
			Videos = new List<Video>();
			Directors = new List<Director>();
			Actors = new List<Actor>();
			Writers = new List<Writer>();
			Producers = new List<Producer>();
			ArtisticDirectors = new List<ArtisticDirector>();
			ArtisticSupervisors = new List<ArtisticSupervisor>();
			CastingDirectors = new List<CastingDirector>();
			ChiefEditors = new List<ChiefEditor>();
			PhotographicDirectors = new List<PhotographicDirector>();
			ProductionDesigners = new List<ProductionDesigner>();
			Wardrobes = new List<Wardrobe>();
			ExtraNames = new List<string>();
			Tags = new List<string>();
			Awards = new List<AwardForFilm>();
			LocalCritics = new EvaluatePack();
			ExternalNotes = new List<ExternalNote>();
			Vods = new List<Vod>();
			DeepTags = new List<DeepTags>();
			Critics = new List<EvaluatedItem>();
		}

		[DataMember]
		public string Photo { get; set; }
		[DataMember]
		public string Nationality { get; set; }
		[DataMember]
		public double PressNote { get; set; }
		[DataMember]
		public double SpectatorNote { get; set; }
		[DataMember]
		public string Synopsis { get; set; }
		[DataMember]
		public List<PhotoWithPersons> Photos { get; set; }
		[DataMember]
		public List<Video> Videos { get; set; }
		[DataMember]
		public List<Director> Directors { get; set; }
		[DataMember]
		public List<Actor> Actors { get; set; }
		[DataMember]
		public List<CategoryBase> Categories { get; set; }
		[DataMember]
		public List<Writer> Writers { get; set; }
		[DataMember]
		public List<Producer> Producers { get; set; }
		[DataMember]
		public List<ArtisticDirector> ArtisticDirectors { get; set; }
		[DataMember]
		public List<ArtisticSupervisor> ArtisticSupervisors { get; set; }
		[DataMember]
		public List<CastingDirector> CastingDirectors { get; set; }
		[DataMember]
		public List<ChiefEditor> ChiefEditors { get; set; }
		[DataMember]
		public List<PhotographicDirector> PhotographicDirectors { get; set; }
		[DataMember]
		public List<ProductionDesigner> ProductionDesigners { get; set; }
		[DataMember]
		public List<Wardrobe> Wardrobes { get; set; }
		[DataMember]
		public List<string> Tags { get; set; }
		[DataMember]
		public List<string> ExtraNames { get; set; }
		[DataMember]
		public List<DeepTags> DeepTags { get; set; }
		[DataMember]
		public SpectatorCritics SpectatorCritics { get; set; }
		[DataMember]
		public List<AwardForFilm> Awards { get; set; }
		[DataMember]
		public EvaluatePack LocalCritics { get; set; }
		[DataMember]
		public List<EvaluatedItem> Critics { get; set; }
		[DataMember]
		public List<ExternalNote> ExternalNotes { get; set; }
		[DataMember]
		public List<Vod> Vods { get; set; }
		[DataMember]
		public bool? AreadyParsed { get; set; }
		[DataMember]
		public DateTime? CriticsParseDate { get; set; }

		/// <summary>
		/// Returns the single Photo string, not an entry from the Photos list.
		/// </summary>
		public override string GetImage()
		{
			return Photo;
		}


		/// <summary>
		/// Keeps only awards that have at least one item with the requested status. Each kept award
		/// becomes a new AwardForFilm holding just those items, with items equal under their own
		/// equality collapsed to one. Copies that share a GetKey value are then merged, keeping the
		/// first.
		/// </summary>
		public List<AwardForFilm> GetAward(AwardType type)
		{
			var awards = new List<AwardForFilm>();
			Awards.Where(a => a.Items.Any(b => b.Status == type)).ForEach(filmAward =>
			{
				var award = new AwardForFilm();
				filmAward.Items.Where(a => a.Status == type).DistinctBy(a => a).ForEach(item => award.Items.Add(item));
				awards.Add(award);
			});
			return awards.DistinctBy(a => a.GetKey()).ToList();
		}

		public string GetTagChainNames()
		{
			// Tags ["a", "b", "c"] give "'a', 'b' et 'c'". A single tag comes back bare, without
			// quotes, and an empty list gives null.
			return Tags.Count > 1
				? string.Join(", ", Tags.Take(Tags.Count - 1).Select(a => "'" + a + "'")) + " et '" + Tags.Last() + "'"
				: Tags.FirstOrDefault();
		}

		public override string GetLink()
		{
			return Link;
		}

		public List<string> GetCategories()
		{
			// Categories must not be null here, because nothing guards it the way the Has… methods
			// guard their lists.
			if (!Categories.Any())
			{
				return new List<string>();
			}
			return Categories.Select(a => a.Name).ToList();
		}

		public List<string> GetTags()
		{
			// Returns the film's own list, so a caller that changes it changes the film's tags.
			return Tags;
		}

		public bool HasPromotionalPhoto()
		{
			return !Photo.IsNullOrEmpty();
		}

		public bool HasParticipants()
		{
			// Counts only six roles. ChiefEditors, Wardrobes and the other crew lists do not make
			// a film "have participants", even though GetAllParticipants includes editors and
			// wardrobes.
			return HasActors() || HasProducers() || HasDirectors() || HasArtisticDirectors() || HasCastingDirectors()
				|| HasWriters();
		}

		public bool HasDirectors()
		{
			return Directors != null && Directors.Any();
		}

		public bool IsDirector(string link)
		{
			// A director matches when the given link contains their stored link or equals it, so a
			// stored "/p/12" matches a given "/p/12/photos". The link must not be null, and a
			// director with a null Link makes Contains throw.
			return HasDirectors() && Directors.Any(a => (link.Contains(a.Link) || (a.Link == link)));
		}

		public bool HasActors()
		{
			return Actors != null && Actors.Any();
		}

		public bool IsActor(string link)
		{
			// Same substring-or-equal rule as IsDirector, applied to Actors.
			return HasActors() && Actors.Any(a => (link.Contains(a.Link) || (a.Link == link)));
		}

		public bool HasProducers()
		{
			return Producers != null && Producers.Any();
		}

		public bool IsProducer(string link)
		{
			// Same rule as IsDirector, applied to Producers.
			return HasProducers() && Producers.Any(a => (link.Contains(a.Link) || (a.Link == link)));
		}

		public bool HasArtisticDirectors()
		{
			return ArtisticDirectors != null && ArtisticDirectors.Any();
		}

		public bool IsArtisticDirector(string link)
		{
			// Same rule as IsDirector, applied to ArtisticDirectors.
			return HasArtisticDirectors() && ArtisticDirectors.Any(a => (link.Contains(a.Link) || (a.Link == link)));
		}

		public bool HasCastingDirectors()
		{
			return CastingDirectors != null && CastingDirectors.Any();
		}

		public bool IsCastingDirector(string link)
		{
			// Same rule as IsDirector, applied to CastingDirectors.
			return HasCastingDirectors() && CastingDirectors.Any(a => (link.Contains(a.Link) || (a.Link == link)));
		}

		public bool HasWriters()
		{
			return Writers != null && Writers.Any();
		}

		public bool IsWriter(string link)
		{
			// Same rule as IsDirector, applied to Writers.
			return HasWriters() && Writers.Any(a => (link.Contains(a.Link) || (a.Link == link)));
		}

		/// <summary>
		/// Adds people in a fixed order: actors, producers, directors, artistic directors, casting
		/// directors, writers, chief editors, then wardrobes. ArtisticSupervisors,
		/// PhotographicDirectors and ProductionDesigners are not included. Nothing is deduplicated,
		/// so someone listed in two roles appears twice.
		/// </summary>
		public virtual List<PersonBase> GetAllParticipants()
		{
			var list = new List<PersonBase>();

			if (Actors != null && Actors.Any())
			{
				list.AddRange(Actors);
			}

			if (Producers != null && Producers.Any())
			{
				list.AddRange(Producers);
			}
			if (Directors != null && Directors.Any())
			{
				list.AddRange(Directors);
			}
			if (ArtisticDirectors != null && ArtisticDirectors.Any())
			{
				list.AddRange(ArtisticDirectors);
			}
			if (CastingDirectors != null && CastingDirectors.Any())
			{
				list.AddRange(CastingDirectors);
			}
			if (Writers != null && Writers.Any())
			{
				list.AddRange(Writers);
			}
			if (ChiefEditors != null && ChiefEditors.Any())
			{
				list.AddRange(ChiefEditors);
			}
			if (Wardrobes != null && Wardrobes.Any())
			{
				list.AddRange(Wardrobes);
			}

			return list;
		}

		/// <summary>
		/// Null-safe, like the other Has… checks.
		/// </summary>
		public bool HasVods()
		{
			return Vods != null && Vods.Any();
		}

		public bool HasAwards()
		{
			return Awards != null && Awards.Any();
		}
    }
}
