using System.Collections.Generic;
using Lanlavik.Data;
using System.Runtime.Serialization;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
	/// <summary>
	/// Ligne lot de l'inventaire du cheptel
	/// </summary>
	public class BatchLivestockInventory
    {
		/// <summary>
		/// Identifiant du lot
		/// </summary>
		[Key]
		public Guid BatchId { get; set; }

		/// <summary>
		/// Nom du lot
		/// </summary>
		public string BatchName { get; set; }

		/// <summary>
		/// Date de l'évènement lot
		/// </summary>
		public DateTime BatchEventDate { get; set; }

		/// <summary>
		/// Nombre femelles à saillir
		/// </summary>
		[Nullable]
		public int? ToCover { get; set; }

		/// <summary>
		/// Nombre femelles gestation jour 1 à 29
		/// </summary>
		[Nullable]
		public int? PregnancyPeriod1 { get; set; }

		/// <summary>
		/// Nombre femelles gestation jour 30 à 59
		/// </summary>
		[Nullable]
		public int? PregnancyPeriod2 { get; set; }

		/// <summary>
		/// Nombre femelles gestation jour 60 à 89
		/// </summary>
		[Nullable]
		public int? PregnancyPeriod3 { get; set; }

		/// <summary>
		/// Nombre femelles gestation jour 90 à 114
		/// </summary>
		[Nullable]
		public int? PregnancyPeriod4 { get; set; }

		/// <summary>
		/// Nombre femelles gestation jour 115 et plus
		/// </summary>
		[Nullable]
		public int? PregnancyPeriod5 { get; set; }

		/// <summary>
		/// Nombre femelles en maternité
		/// </summary>
		[Nullable]
		public int? Nursing { get; set; }

		/// <summary>
		/// Nombre de petits sevrés
		/// </summary>
		[Nullable]
		public int? SucklingPigletsLeft { get; set; }

		/// <summary>
		/// Nombre femelles totales
		/// </summary>
		[Nullable]
		public int? FemaleTotal { get; set; }

		/// <summary>
		/// Nombre de femelles de >4
		/// </summary>
		[Nullable]
		public int? ParityOver { get; set; }

		/// <summary>
		/// Nombre de futures à réformer
		/// </summary>
		[Nullable]
		public int? ToReform { get; set; }

		/// <summary>
		/// Nombre de jeunes femelles à remplacer
		/// </summary>
		[Nullable]
		public int? ToReplace { get; set; }
	}

	/// <summary>
	/// Entité de l'inventaire du cheptel
	/// </summary>
	public class EntityLivestockInventory
    {
		/// <summary>
		/// Les animaux
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet UIEntities")]
		public List<AnimalLivestockInventory> Animals { get; set; }

		/// <summary>
		/// Les parités
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet UIEntities")]
		public List<ParityLivestockInventory> Parities { get; set; }

		/// <summary>
		/// Les lots
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet UIEntities")]
		public List<BatchLivestockInventory> Batches { get; set; }

		/// <summary>
		/// Les préférences
		/// </summary>
		public PreferenceLivestockInventory Preference { get; set; }

		/// <summary>
		/// Totaux
		/// </summary>
		public int TotalToCover { get; set; }
		/// <summary>
		/// These totals are plain integers with no null state, so a category with no animals reads
		/// as zero rather than missing, unlike the nullable per-batch and per-parity counts.
		/// Nothing in this class keeps them consistent with the Animals, Parities or Batches lists;
		/// whoever fills the entity must set them. AverageInventoryAges is the only nullable total,
		/// which leaves room for "no known age" where a zero average would be misleading.
		/// </summary>
		public int TotalSowsToCover { get; set; }
		public int TotalCycledGiltsToCover { get; set; }
		public int TotalNotCycledGiltsToCover { get; set; }
		public int TotalPregnancyPeriod1 { get; set; }
		public int TotalPregnancyPeriod2 { get; set; }
		public int TotalPregnancyPeriod3 { get; set; }
		public int TotalPregnancyPeriod4 { get; set; }
		public int TotalPregnancyPeriod5 { get; set; }
		public int TotalPregnant { get; set; }
		public int TotalNursing { get; set; }
		public int TotalSucklingPigletsLeft { get; set; }
		public int TotalFemales { get; set; }
		public int TotalSows { get; set; }
		public int TotalNotCycledGilts { get; set; }
		public int TotalCycledGilts { get; set; }
		public decimal? AverageInventoryAges { get; set; }
		public int TotalBoars { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public EntityLivestockInventory()
		{
			// The three row lists start empty so callers can add animals, parities and batches
			// directly. Preference is not created here and stays null until assigned.
			Animals = new List<AnimalLivestockInventory>();
			Parities = new List<ParityLivestockInventory>();
			Batches = new List<BatchLivestockInventory>();
		}
    }

	/// <summary>
	/// Ligne parité de l'inventaire du cheptel
	/// </summary>
	public class ParityLivestockInventory
    {
		/// <summary>
		/// Parité
		/// </summary>
		[Key]
		public int Parity { get; set; }

		/// <summary>
		/// Nombre femelles à saillir
		/// </summary>
		[Nullable]
		public int? ToCover { get; set; }

		/// <summary>
		/// Nombre femelles gestation jour 1 à 29
		/// </summary>
		[Nullable]
		public int? PregnancyPeriod1 { get; set; }

		/// <summary>
		/// Nombre femelles gestation jour 30 à 59
		/// </summary>
		[Nullable]
		public int? PregnancyPeriod2 { get; set; }

		/// <summary>
		/// Nombre femelles gestation jour 60 à 89
		/// </summary>
		[Nullable]
		public int? PregnancyPeriod3 { get; set; }

		/// <summary>
		/// Nombre femelles gestation jour 90 à 114
		/// </summary>
		[Nullable]
		public int? PregnancyPeriod4 { get; set; }

		/// <summary>
		/// Nombre femelles gestation jour 115 et plus
		/// </summary>
		[Nullable]
		public int? PregnancyPeriod5 { get; set; }

		/// <summary>
		/// Nombre femelles en maternité
		/// </summary>
		[Nullable]
		public int? Nursing { get; set; }

		/// <summary>
		/// Nombre de petits sevrés
		/// </summary>
		[Nullable]
		public int? SucklingPigletsLeft { get; set; }

		/// <summary>
		/// Nombre femelles totales
		/// </summary>
		[Nullable]
		public int? FemaleTotal { get; set; }

		/// <summary>
		/// Taux de femelles
		/// </summary>
		[Nullable]
		public decimal? FemaleRate { get; set; }

		/// <summary>
		/// Somme age jour d'inventaire pour calcul moyenne des âges
		/// </summary>
		[Nullable]
		public int? InventoryAgeSum { get; set; }

		/// <summary>
		/// Nombre femelles age jour d'inventaire connu pour calcul moyenne des âges
		/// </summary>
		[Nullable]
		public int? InventoryAgeNumber { get; set; }
	}

	/// <summary>
	/// Elément animal d'une entité de l'inventaire du cheptel
	/// </summary>
	[DataContract]
	public class AnimalLivestockInventory
	{
		/// <summary>
		/// Identifiant d'un éleveur
		/// </summary>
		[DataMember]
		[Key]
		public Guid BreederId { get; set; }

		/// <summary>
		/// Numéro interne
		/// </summary>
		[DataMember]
		public string RegisterNo { get; set; }

		/// <summary>
		/// Numéro d'identification
		/// </summary>
		[DataMember]
		public string AdditionalNo { get; set; }

		/// <summary>
		/// Numéro d'identification alternatif
		/// </summary>
		[DataMember]
		public string EarTagNo { get; set; }

		/// <summary>
		/// Sexe
		/// </summary>
		[DataMember]
		public Sex Sex { get; set; }

		/// <summary>
		/// Date de naissance
		/// </summary>
		[DataMember]
		[Nullable]
		public DateTime? BirthDate { get; set; }

		/// <summary>
		/// Age en jour
		/// </summary>
		[DataMember]
		[Nullable]
		public int? InventoryAge { get; set; }

		/// <summary>
		/// Identifiant d'une race
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? BreedId { get; set; }

		/// <summary>
		/// Numéro d'identification du père
		/// </summary>
		[DataMember]
		public string AdditionalNoFather { get; set; }

		/// <summary>
		/// Numéro d'identification de la mère
		/// </summary>
		[DataMember]
		public string AdditionalNoMother { get; set; }

		/// <summary>
		/// Identifiant du Tiers éleveur
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? BirthThirdId { get; set; }

		/// <summary>
		/// Date d'entrée
		/// </summary>
		[DataMember]
		[Nullable]
		public DateTime? EntryDate { get; set; }

		/// <summary>
		/// Parité d'entrée
		/// </summary>
		[DataMember]
		[Nullable]
		public int? EntryParity { get; set; }

		/// <summary>
		/// Date de sortie
		/// </summary>
		[DataMember]
		[Nullable]
		public DateTime? OutputDate { get; set; }

		/// <summary>
		/// Nature de l'évènement
		/// </summary>
		[DataMember]
		[Nullable]
		public BreedingEventNature? OutputNature { get; set; }
	  
		/// <summary>
		/// Identifiant du fournisseur de l'animal
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? OriginThirdId { get; set; }

		/// <summary>
		/// Parité à l'Evénement
		/// </summary>
		[DataMember]
		[Nullable]
		public int? EventParity { get; set; }

		/// <summary>
		/// Type de l'évènement de l'animal
		/// </summary>
		[DataMember]
		public BreedingEventKind EventKind { get; set; }

		/// <summary>
		/// Nature de l'évènement
		/// </summary>
		[DataMember]
		public BreedingEventNature EventNature { get; set; }

		/// <summary>
		/// Saillie hors cycle
		/// </summary>
		[DataMember]
		[Nullable]
		public bool? MidCycleCovering { get; set; }

		/// <summary>
		/// Date de l'évènement
		/// </summary>
		[DataMember]
		[Nullable]
		public DateTime? EventDate { get; set; }

		/// <summary>
		/// Durée de gestation
		/// </summary>
		[DataMember]
		[Nullable]
		public int? EventDuration { get; set; }

		/// <summary>
		/// Etat physiologique du troupeau
		/// </summary>
		[DataMember]
		[Nullable]
		public PhysiologicalHerd? PhysiologicalHerd { get; set; }

		/// <summary>
		/// A réformer
		/// </summary>
		[DataMember]
		public bool ToCull { get; set; }

		/// <summary>
		/// Etat de la jeune
		/// </summary>
		[DataMember]
		[Nullable]
		public GiltStatus? GiltStatus { get; set; }

		/// <summary>
		/// Identifiant du lot
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? BatchId { get; set; }

		/// <summary>
		/// Durée de gestation actualisée
		/// </summary>
		[DataMember]
		[Nullable]
		public int? PregnancyDuration { get; set; }

		/// <summary>
		/// Nombre de porcelets sevrés
		/// </summary>
		[DataMember]
		[Nullable]
		public int? SucklingPigletsLeft { get; set; }

		/// <summary>
		/// Identifiant de la localisation
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? LocalizationId { get; set; }

		/// <summary>
		/// Saillie existe
		/// </summary>
		[DataMember]
		[Nullable]
		public bool? ExistCovering { get; set; }
	}
}
