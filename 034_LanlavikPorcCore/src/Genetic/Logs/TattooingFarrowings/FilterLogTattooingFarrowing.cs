using Lanlavik.Porc.Core.Breeding;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
	/// <summary>
	/// Filtre.
	/// </summary>
	[DataContract]
	public class FilterLogTattooingFarrowing
	{
		/// <summary>
		/// Identifiant de l'unité de production.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember]
		public List<Guid> ProductionUnitIds { get; set; }

		/// <summary>
		/// Période.
		/// </summary>		
		[DataMember]
		public BreedingEventKind Period { get; set; }

		/// <summary>
		/// Date début.
		/// </summary>
		[DataMember]
		public Nullable<DateTime> DateFrom { get; set; }

		/// <summary>
		/// Date fin.
		/// </summary>
		[DataMember]
		public Nullable<DateTime> DateTo { get; set; }

		/// <summary>
		/// Identifiant de la truie.
		/// </summary>
		[DataMember]
		public Nullable<Guid> SowId { get; set; }

		/// <summary>
		/// Identifiant du mâle.
		/// </summary>
		[DataMember]
		public Nullable<Guid> BoarId { get; set; }

		/// <summary>
		/// Liste des identifiants des races des enfants à tatouer.
		/// </summary>
		[DataMember]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<Guid> ChildBreedIds { get; set; }

		/// <summary>
		/// Identifiants des lots possibles.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember]
		public List<Guid> BatchIds { get; set; }

		/// <summary>
		/// Identifiants des localisations possibles.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember]
		public List<Guid> LocalizationIds { get; set; }

		/// <summary>
		/// Identifiant des groupes de truies.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember]
		public List<Guid> SowsGroupIds { get; set; }

		/// <summary>
		/// Constructeur.
		/// </summary>
		public FilterLogTattooingFarrowing()
		{
			// Each filter list starts empty so callers can add identifiers at once. This class is
			// a DataContract, and DataContractSerializer does not call this constructor, so a
			// deserialized filter can carry null lists when the sender omitted them. Check for
			// null before reading them on the service side.
			ProductionUnitIds = new List<Guid>();
			ChildBreedIds = new List<Guid>();
			BatchIds = new List<Guid>();
			SowsGroupIds = new List<Guid>();
			LocalizationIds = new List<Guid>();
		}
	}
}
