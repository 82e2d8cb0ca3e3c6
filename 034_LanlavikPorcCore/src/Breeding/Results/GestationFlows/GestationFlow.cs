using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
	/// <summary>
	/// Résultats de la suvi de gestation
	/// </summary>
	[DataContract()]
	public class GestationFlow
	{
		/// <summary>
		/// Filtre
		/// </summary>
		[DataMember()]
		public FilterGestationFlow Filter { get; set; }

		/// <summary>
		/// Résultats
		/// </summary>
		[DataMember()]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<GestationFlowDetail> Results { get; set; }

		/// <summary>
		/// Classment de sortie selon le nombre de mise bas des truies
		/// </summary>
		[DataMember()]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<GestationFlowExitParityGraph> GestationExitParities { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public GestationFlow()
		{
			// Both lists start empty so a flow with no groups or exits serializes as empty
			// collections. Code consuming an instance built locally can iterate them directly.
			this.Results = new List<GestationFlowDetail>();
			this.GestationExitParities = new List<GestationFlowExitParityGraph>();
		}
	}
}
