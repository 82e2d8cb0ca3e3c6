using Lanlavik.Porc.Core.Common;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
	/// <summary>
	/// Résultats du suivi d'activité
	/// </summary>
	[DataContract()]
	public class ActivityFollowUp
	{
		/// <summary>
		/// Filtre
		/// </summary>
		[DataMember()]
		public FilterActivityFollowUp Filter { get; set; }

		/// <summary>
		/// Intervalles de temps du suivi
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		[DataMember()]
		public List<DateTimeInterval> Intervals { get; set; }
		
		/// <summary>
		/// Critères semi-élaborés
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		[DataMember()]
		public List<ActivityFollowUpSemiElaboratedCriterion> ActivityFollowUpSemiElaboratedCriteria { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public ActivityFollowUp()
		{
			// Both lists start empty. Intervals gives the time periods of the follow-up, and the
			// criteria list gives the values computed for those periods.
			this.Intervals = new List<DateTimeInterval>();
			this.ActivityFollowUpSemiElaboratedCriteria = new List<ActivityFollowUpSemiElaboratedCriterion>();
		}
	}
}
