using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Lanlavik.Porc.Core.Common.Modules;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps
{
	/// <summary>
	/// Classe primaire des résultats du suivi de la localisation
	/// </summary>
	[DataContract]
	public class LocalizationFollowUpLoaded
	{
		/// <summary>
		/// Filtre du suivi de la localisation
		/// </summary>
		[DataMember]
		public FilterLocalizationFollowUp Filter { get; set; }

		/// <summary>
		/// Liste des critères semi-élaborés du suivi de la localisation
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<ActivityFollowUpSemiElaboratedCriterion> LocalizationFollowUpSemiElaboratedCriteria { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public LocalizationFollowUpLoaded()
		{
			// The criteria list starts empty, so a follow-up with no criteria can be enumerated
			// without a null check. The Filter property is not initialised and is null until set.
			LocalizationFollowUpSemiElaboratedCriteria = new List<ActivityFollowUpSemiElaboratedCriterion>();
		}
	}

	/// <summary>
	/// Classe primaire du filtre du suivi de la localisation
	/// </summary>
	[DataContract]
	public class FilterLocalizationFollowUp : IProductionUnit
	{
		/// <summary>
		/// Identifiant de l'unité de production
		/// </summary>
		[DataMember]
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// Date de début de la période de calcul du suivi
		/// </summary>
		[DataMember]
		[Nullable]
		public DateTime? DateFrom { get; set; }

		/// <summary>
		/// Date de fin de la période de calcul du suivi
		/// </summary>
		[DataMember]
		[Nullable]
		public DateTime? DateTo { get; set; }

		/// <summary>
		/// Identifiant des localisations
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
		public List<Guid> LocalizationIds { get; set; }

		/// <summary>
		/// Critère de groupement
		/// </summary>
		[DataMember]
		public LocalizationFollowUpGroupingKind Kind { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public FilterLocalizationFollowUp()
		{
			// Both collections are created here even though LocalizationGroups is declared after
			// the constructor; declaration order in the class does not affect this. The dictionary
			// maps a localization identifier to its group identifier, so each localization can
			// have only one group: adding the same key twice throws, while assigning through the
			// indexer replaces the earlier group.
			LocalizationIds = new List<Guid>();
			LocalizationGroups = new Dictionary<Guid, Guid>();
		}

		/// <summary>
		/// Dictionnaire des localisations et de leur groupe
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public Dictionary<Guid, Guid> LocalizationGroups { get; set; }
	}
}
