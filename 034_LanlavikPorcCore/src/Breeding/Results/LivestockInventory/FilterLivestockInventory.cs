using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
	/// <summary>
	/// Filtre pour obtenir un état des effectifs
	/// </summary>
	[DataContract()]
	public class FilterLivestockInventory : IProductionUnit
	{
		/// <summary>
		/// Id de l'unité de production
		/// </summary>
		[DataMember()]
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// Date de l'état des effectifs
		/// </summary>
		[DataMember()]
		public DateTime Date { get; set; }

		/// <summary>
		/// Ids des lots
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember()]
		public List<Guid> BatchIds { get; set; }

		/// <summary>
		/// Ids des groupes de truies
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember()]
		public List<Guid> SowsGroupIds { get; set; }

		/// <summary>
		/// Type d'opérateur pour les groupes de truie sélectionnés (Non sélectionnés ou sélectionnés)
		/// </summary>
		[DataMember()]
		public CompareOperator SowsGroupOperator { get; set; }

		/// <summary>
		/// Ids des localisations  
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember()]
		public List<Guid> LocalizationIds { get; set; }

		/// <summary>
		/// Ids des races
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember()]
		public List<Guid> BreedIds { get; set; }

		/// <summary>
		/// Ids des tiers naisseur
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember()]
		public List<Guid> BirthThirdIds { get; set; }

		/// <summary>
		/// Ids des tiers origine
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember()]
		public List<Guid> OriginThirdIds { get; set; }

		/// <summary>
		/// Constructeur				
		/// </summary>
		public FilterLivestockInventory()
		{
			// A freshly built filter carries empty lists rather than null, so code building a
			// query can enumerate them without a null check. Note that DataContractSerializer does
			// not run constructors on deserialization, so a filter received over WCF with a list
			// omitted still arrives with that list null.
			this.BatchIds = new List<Guid>();
			this.SowsGroupIds = new List<Guid>();
			// Equal is the default so that the ids listed in SowsGroupIds are taken as the
			// selected groups. Changing the default flips the meaning of every filter that never
			// sets this operator.
			this.SowsGroupOperator = CompareOperator.Equal; // Il s'agit de l'opérateur de sélection par défaut (sélectionné)
			this.LocalizationIds = new List<Guid>();
			this.BreedIds = new List<Guid>();
			this.BirthThirdIds = new List<Guid>();
			this.OriginThirdIds = new List<Guid>();
		}
	}
}
