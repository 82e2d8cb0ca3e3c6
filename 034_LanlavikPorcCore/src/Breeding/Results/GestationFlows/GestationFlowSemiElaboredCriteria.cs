using Lanlavik.Porc.Core.Common.Results;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
	/// <summary>
	/// Représente des critères semi-elabores pour le suivi des mises bas et des sevrées
	/// </summary>
	public class GestationFlowSemiElaboredCriterion
	{
		/// <summary>
		/// Id du groupe de truies
		/// </summary>
		public int GroupId { get; set; }

		/// <summary>
		/// Id du lot
		/// </summary>
		public Guid? BatchId { get; set; }

		/// <summary>
		/// Date de saillie de début
		/// </summary>
		public DateTime? CoveringStartDate { get; set; }

		/// <summary>
		/// Date de saillie de fin
		/// </summary>
		public DateTime? CoveringEndDate { get; set; }

		/// <summary>
		/// Nom du groupe de truies
		/// </summary>
		public string GroupName { get; set; }

		/// <summary>
		/// Nom du groupe de truies pour les graphiques
		/// </summary>
		public string GroupNameGraph { get; set; }

		/// <summary>
		/// Durée de saillie (date de fin de saillie - date de début de saillie) 
		/// </summary>
		public int? CoveringDays { get; set; }

		/// <summary>
		/// Semaine max de la période d'indexation truies au cheptel
		/// </summary>
		public int LiveStockWeekMax { get; set; }

		/// <summary>
		/// Nombre total de premières saillies réalisées
		/// </summary>
		public int CoveringNumber { get; set; }

		/// <summary>
		/// Nombre total de premières saillies réalisées pour les cahiers
		/// </summary>
		public int CoveringGiltNumber { get; set; }

		/// <summary>
		/// Nombre de truies sorties des effectifs
		/// </summary>
		public int BatchExitNumber { get; set; }

		/// <summary>
		/// Nombre total de mises bas
		/// </summary>
		public int? FarrowingNumber { get; set; }

		/// <summary>
		/// Date de mise bas minimale
		/// </summary>
		public DateTime? FarrowingDateMin { get; set; }

		/// <summary>
		/// Total de porcelets nés vivants
		/// </summary>
		public int? LiveBornNumber { get; set; }

		/// <summary>
		/// Total de porcelets nés vivants pour les sevrées
		/// </summary>
		public int? WeaningLiveBornNumber { get; set; }
		
		/// <summary>
		/// Nombre total de sevrées
		/// </summary>
		public int? WeaningNumber { get; set; }

		/// <summary>
		/// Total de porcelets sevrées
		/// </summary>
		public int? TotalWeanedByNumber { get; set; }

		/// <summary>
		/// Liste des données pour les semaines de la période d'indexation truies au cheptel 
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<GestationFlowDetailWeek> GestationFlowWeeks { get; set; }

		/// <summary>
		/// ctor
		/// </summary>
		public GestationFlowSemiElaboredCriterion()
		{
			// Starts empty so the weeks of the livestock indexing period can be appended per
			// group. This class has no DataContract, so it is built and filled locally and never
			// crosses the service boundary.
			this.GestationFlowWeeks = new List<GestationFlowDetailWeek>();
		}
	}

	

	/// <summary>
	/// Intermediate container for the gestation flow computation, with no DataContract. It groups
	/// the per-group criteria, the exit-by-parity rows and the followed sows, and all three lists
	/// start empty so they can be filled in any order.
	/// </summary>
	public class GestationFlowSemiElaboredCriteria
	{
		/// <summary>
		/// Critères semi-elaborés
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<GestationFlowSemiElaboredCriterion> SemiElaboredCriteria{ get; set; }

		/// <summary>
		/// Classment de sortie selon le nombre de mise bas des truies
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<GestationFlowExitParityGraph> GestationExitParities { get; set; }

		/// <summary>
		/// Truies d'un lot suivi dans le suivi...
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<GestationFlowSow> GestationFlowSows { get; set; }

		/// <summary>
		/// ctor
		/// </summary>
		public GestationFlowSemiElaboredCriteria()
		{
			this.SemiElaboredCriteria = new List<GestationFlowSemiElaboredCriterion>();
			this.GestationExitParities = new List<GestationFlowExitParityGraph>();
			this.GestationFlowSows = new List<GestationFlowSow>();
		}
	}
}
