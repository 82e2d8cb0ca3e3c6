using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
	/// <summary>
	/// Représente un critère pour le suivi d'activité
	/// </summary>
	[DataContract()]
	public class ActivityFollowUpCriterion
	{
		/// <summary>
		/// Id de l'unité de production
		/// </summary>
		[DataMember()]
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// Intervalle de temps du résultat
		/// </summary>
		[DataMember()]
		public DateTimeInterval Interval { get; set; }

		/// <summary>
		/// Id de la localisation pour le regroupement
		/// </summary>
		[DataMember()]
		public Guid? GroupingLocalizationId { get; set; }

		/// <summary>
		/// Nombre de premières saillies
		/// </summary>
		[DataMember()]
		public decimal? CoveringNumber { get; set; }

		/// <summary>
		/// Nombre de premières saillies - cahiers
		/// </summary>
		[DataMember()]
		public decimal? CoveringGiltNumber { get; set; }

		/// <summary>
		/// Nombre de premières saillies - truies
		/// </summary>
		[DataMember()]
		public decimal? CoveringSowNumber { get; set; }

		/// <summary>
		/// Durée moyenne entre le sevrage et la première saillie fécondante (en jours)
		/// </summary>
		[DataMember()]
		public decimal? AverageIntervalWeaningFirstCovering { get; set; }

		/// <summary>
		/// Nombre de résaillies dans les 28 jours
		/// </summary>
		[DataMember()]
		public decimal? CoveringOnCoveringNumber { get; set; }

		/// <summary>
		/// Fertilité des saillies
		/// </summary>
		[DataMember()]
		public decimal? FertilizingCoveringRate { get; set; }

		/// <summary>
		/// Nombre d'avortements
		/// </summary>
		[DataMember()]
		public decimal? AbortionNumber { get; set; }

		/// <summary>
		/// Nombre de mises bas
		/// </summary>
		[DataMember()]
		public decimal? FarrowingNumber { get; set; }

		/// <summary>
		/// Nombre total de porcelets nés
		/// </summary>
		[DataMember()]
		public decimal? TotalBornNumber { get; set; }

		/// <summary>
		/// Nombre total de porcelets nés divisé par le nombre de mise bas
		/// </summary>
		[DataMember()]
		public decimal? TotalBornByParity { get; set; }

		/// <summary>
		/// Nombre de porcelets nés vivants
		/// </summary>
		[DataMember()]
		public decimal? LiveBornNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets nés vivants divisé par le nombre de mise bas
		/// </summary>
		[DataMember()]
		public decimal? LiveBornByParity { get; set; }

		/// <summary>
		/// Nombre de porcelets mort nés
		/// </summary>
		[DataMember()]
		public decimal? StillBornNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets mort nés divisé par le nombre de mise bas
		/// </summary>
		[DataMember()]
		public decimal? StillBornByParity { get; set; }

		/// <summary>
		/// Taux de mort nés sur nés
		/// </summary>
		[DataMember()]
		public decimal? StillBornOnTotalBornRate { get; set; }

		/// <summary>
		/// Nombre de porcelets momifiés
		/// </summary>
		[DataMember()]
		public decimal? MummifiedNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets momifiés divisé par le nombre de mise bas
		/// </summary>
		[DataMember()]
		public decimal? MummifiedByParity { get; set; }

		/// <summary>
		/// Nombre de porcelets gardés
		/// </summary>
		[DataMember()]
		public decimal? KeptNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets gardés divisé par le nombre de mise bas
		/// </summary>
		[DataMember()]
		public decimal? KeptByParity { get; set; }

		/// <summary>
		/// Mortalité durant l'allaitement
		/// </summary>
		[DataMember()]
		public decimal? PigletMortalityNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets sevrés
		/// </summary>
		[DataMember()]
		public decimal? TotalWeaningsNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets sevrés naturellement
		/// </summary>
		[DataMember()]
		public decimal? WeaningNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets sevrés adoptifs
		/// </summary>
		[DataMember()]
		public decimal? AdoptiveWeaningNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets sevrés artificiels
		/// </summary>
		[DataMember()]
		public decimal? ArtificialWeaningNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets sevrés
		/// </summary>
		[DataMember()]
		public decimal? TotalWeanedByNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets sevrés divisé par le nombre de mise bas
		/// </summary>
		[DataMember()]
		public decimal? TotalWeanedByByParity { get; set; }
		
		/// <summary>
		/// Taux de pertes sur nés vivants
		/// </summary>
		[DataMember()]
		public decimal? LossRateOnLiveBorn { get; set; }

		/// <summary>
		/// Effectif présent en cumulé semaine à semaine pour les états des effectifs
		/// </summary>
		public decimal? CumulativeWeanedByNumber { get; set; }

		/// <summary>
		/// Objectif cumulé des porcelets sevrés en fonction des points de lisages des truies de l'unité de production
		/// </summary>
		public decimal? CumulativeGoalWeanedByNumber { get; set; }

		/// <summary>
		/// Ecart cumulé des porcelets sevrés par rapport à l'objectif des points de lisage des truies de l'unité de production
		/// </summary>
		public decimal? CumulativeGapWeanedByNumber { get; set; }
		/// <summary>
		/// Nombre de truies entrées
		/// </summary>
		[DataMember()]
		public decimal? EntryFemaleNumber { get; set; }

		/// <summary>
		/// Nombre de truies sorties
		/// </summary>
		[DataMember()]
		public decimal? OutputFemaleNumber { get; set; }

		/// <summary>
		/// Nombre de truies mortes
		/// </summary>
		[DataMember()]
		public decimal? OutputFemaleDeadNumber { get; set; }

		/// <summary>
		/// Nombre de truies en stock
		/// </summary>
		[DataMember()]
		public decimal? LiveStockFemaleNumber { get; set; }
	}
}
