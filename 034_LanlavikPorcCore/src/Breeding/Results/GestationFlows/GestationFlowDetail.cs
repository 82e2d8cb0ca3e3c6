using Lanlavik.Porc.Core.Common.Results;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
	/// <summary>
	/// Résultat de sortie pour le suivi des mise bas et des sevrées
	/// </summary>
	[DataContract()]
	public class GestationFlowDetail
	{
		/// <summary>
		/// Id du groupe de truies
		/// </summary>
		[DataMember()]
		public int? GroupId { get; set; }

		/// <summary>
		/// Id du lot
		/// </summary>
		[DataMember()]
		public Guid? BatchId { get; set; }

		/// <summary>
		/// Date de début de saillie
		/// </summary>
		[DataMember()]
		public DateTime? CoveringStartDate { get; set; }

		/// <summary>
		/// Date de fin de saillie
		/// </summary>
		[DataMember()]
		public DateTime? CoveringEndDate { get; set; }

		/// <summary>
		/// Nom du groupe de truies
		/// </summary>
		[DataMember()]
		public string GroupName { get; set; }

		/// <summary>
		/// Nom du groupe de truies pour les graphiques
		/// </summary>
		[DataMember()]
		public string GroupNameGraph { get; set; }

		/// <summary>
		/// Durée de saillie (date de fin de saillie - date de début de saillie)
		/// </summary>
		[DataMember()]
		public DateTime? CoveringDate { get; set; }

		/// <summary>
		/// Nombre total de premières saillies réalisées
		/// </summary>
		[DataMember()]
		public int CoveringNumber { get; set; }

		/// <summary>
		/// Résultat (réalisé par rapport à l'objectif) pour les premières saillies
		/// </summary>
		[DataMember()]
		public int? CoveringTargetGapNumber { get; set; }

		/// <summary>
		/// Nombre total de premières saillies réalisées pour les cahiers
		/// </summary>
		[DataMember()]
		public int CoveringGiltNumber { get; set; }

		/// <summary>
		/// Nombre de truies sorties des effectifs
		/// </summary>
		[DataMember()]
		public int BatchExitNumber { get; set; }

		/// <summary>
		/// Semaine max de la période d'indexation truies au cheptel
		/// </summary>
		[DataMember()]
		public int LiveStockWeekMax { get; set; }

		/// <summary>
		/// Liste des details pour les semaines de la période d'indexation truies au cheptel
		/// </summary>
		[DataMember()]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<GestationFlowDetailWeek> GestationFlowWeeks { get; set; }

		/// <summary>
		/// Nombre réalisé de mises bas
		/// </summary>
		[DataMember()]
		public int? FarrowingNumber { get; set; }

		/// <summary>
		/// Nombre objectif de mises bas
		/// </summary>
		[DataMember()]
		public int FarrowingExpectedNumber { get; set; }

		/// <summary>
		/// Résultat (réalisé par rapport à l'objectif) pour le nombre de mises bas
		/// </summary>
		[DataMember()]
		public int? FarrowingTargetGapNumber { get; set; }

		/// <summary>
		/// Nombre objectif de mises bas/Truie productive
		/// </summary>
		[DataMember()]
		public int FarrowingExpectedTargetGapNumber { get; set; }

		/// <summary>
		/// Taux de mise bas (Nombre de mises bas / Nombre de première saillie)
		/// </summary>
		[DataMember()]
		public decimal? FarrowingRate { get; set; }

		/// <summary>
		/// Objectif pour le taux de mise bas (Nombre de mises bas / Nombre de première saillie)
		/// </summary>
		[DataMember()]
		public decimal FarrowingExpectedRate { get; set; }

		/// <summary>
		/// Date de mise bas minimale
		/// </summary>
		[DataMember()]
		public DateTime? FarrowingDateMin { get; set; }

		/// <summary>
		/// Total de porcelets nés vivants
		/// </summary>
		[DataMember()]
		public int? LiveBornNumber { get; set; }

		/// <summary>
		/// Objectif pour le total de porcelets nés vivants
		/// </summary>
		[DataMember()]
		public int LiveBornExpectedNumber { get; set; }

		/// <summary>
		/// Nombre total de sevrées
		/// </summary>
		[DataMember()]
		public int? WeaningNumber { get; set; }

		/// <summary>
		/// Total de porcelets sevrées
		/// </summary>
		[DataMember()]
		public int? TotalWeanedByNumber { get; set; }

		/// <summary>
		/// Objectif pour le total de porcelets sevrées
		/// </summary>
		[DataMember()]
		public int TotalWeanedByExpectedNumber { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public GestationFlowDetail()
		{
			// Starts empty; each entry is keyed by GroupId and WeekOrder, so one detail line holds
			// one entry per week of the indexing period. Deserialized instances skip this
			// constructor, so the list may be null if the sender omitted it.
			this.GestationFlowWeeks = new List<GestationFlowDetailWeek>();
		}
	}
}
