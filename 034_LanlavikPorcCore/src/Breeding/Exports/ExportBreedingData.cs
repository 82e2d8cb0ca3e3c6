/*
 * Holds everything gathered for one breeding export: the exporter's version and licence country,
 * an optional period for the history, farms, production units, breeders, reference lists, batches,
 * nursing robots, artificial weanings, partnership parameters and a specification. The constructor
 * creates every collection empty, so producers can add to them at once and readers can loop over
 * them without null checks. ApplicationVersion, LicenceCountry and Specification are not set by
 * the constructor and stay null until assigned.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
	#region ExportBreedingData
	//-------------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Classe ExportBreedingData
	/// </summary>
	//-------------------------------------------------------------------------------------------------------------------------------
	public class ExportBreedingData
	{
		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ExportBreedingData()
		{
      // Assigning null only states the default explicitly: no period is set. Readers must test
      // PartialPeriod for null before using its bounds.
      PartialPeriod = null;
			// CoveringTypes, Breeds and CullingCauses start as empty lists, so an export with no
			// reference data still gives readers lists with nothing in them rather than null.
			CoveringTypes = new List<CoveringType>();
			Breeds = new List<Breed>();
			CullingCauses = new List<CullingCause>();
			// Only the outer dictionary is created here. Each inner dictionary must be created
			// when its first entry is added; reading a missing outer key through the indexer
			// throws KeyNotFoundException, so readers should use TryGetValue.
			ProductionUnitBreeders = new Dictionary<Guid, Dictionary<Guid, ExportBreedingProductionUnitBreeder>>();
			// Keyed by Guid. Adding a duplicate key with Add throws ArgumentException, while
			// assigning through the indexer replaces the earlier breeder.
			Breeders = new Dictionary<Guid, ExportBreedingBreeder>();
			ProductionUnits = new List<ProductionUnit>();
			Farms = new List<Farm>();
			// Batches follow the same rules: Add rejects a duplicate Guid, and the indexer
			// overwrites it.
			this.Batches = new Dictionary<Guid, Batch>();
			// The same nested layout as ProductionUnitBreeders, so each inner robot dictionary
			// must be created before its first robot is added under that outer key.
			ProductionUnitNursingRobots = new Dictionary<Guid, Dictionary<Guid, NursingRobot>>();
			// A list and not a dictionary, so nothing here stops the same weaning from being added
			// twice.
			ArtificialWeanings = new List<ExportBreedingArtificialWeaning>();
			PartnershipParameters = new List<PartnershipParameter>();
		}
		#endregion

		#region Accesseurs

		/// <summary>
		/// Version de l'applicatif exportateur
		/// </summary>
    public Version ApplicationVersion { get; set; }

		/// <summary>
		/// Pays de la licence
		/// </summary>
    public string LicenceCountry { get; set; }

    /// <summary>
    /// Début et fin du contenu des historiques
    /// </summary>
    public DateTimeInterval PartialPeriod { get; set; }

		/// <summary>
		/// Exploitations
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public List<Farm> Farms { get; set; }

		/// <summary>
		/// Unités de production
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public List<ProductionUnit> ProductionUnits { get; set; }

    /// <summary>
    /// Reproducteurs
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public Dictionary<Guid, ExportBreedingBreeder> Breeders { get; set; }

    /// <summary>
    /// Reproducteurs par unité de production
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public Dictionary<Guid, Dictionary<Guid, ExportBreedingProductionUnitBreeder>> ProductionUnitBreeders { get; set; }

		/// <summary>
		/// Types de saillie
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public List<CoveringType> CoveringTypes { get; set; }

    /// <summary>
    /// Races
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public List<Breed> Breeds { get; set; }

		/// <summary>
		/// Causes de réforme
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public List<CullingCause> CullingCauses { get; set; }

		/// <summary>
		/// Lots
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public Dictionary<Guid, Batch> Batches { get; set; }

    /// <summary>
    /// Robots d'allaitement par unité de production
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public Dictionary<Guid, Dictionary<Guid, NursingRobot>> ProductionUnitNursingRobots { get; set; }

		/// <summary>
		/// Sevrages artificiels
		/// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public List<ExportBreedingArtificialWeaning> ArtificialWeanings { get; set; }

		/// <summary>
		/// Paramétrages du module accouplements
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public List<PartnershipParameter> PartnershipParameters { get; set; }

		/// <summary>
		/// Cahier des charges
		/// </summary>
    public Specification Specification { get; set; }
		#endregion
	}
	#endregion
}
