using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
	/// <summary>
	/// Suivi d'activité chargé à partire du filtre
	/// </summary>
	[DataContract()]
	public class ActivityFollowUpLoaded
	{
		/// <summary>
		/// Filtre du suivi d'activité
		/// </summary>
		[DataMember()]
		public FilterActivityFollowUp Filter { get; set; }

		/// <summary>
		/// Critères semi-élaborés
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember()]
		public List<ActivityFollowUpSemiElaboratedCriterion> ActivityFollowUpSemiElaboratedCriteria { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public ActivityFollowUpLoaded()
		{
			// Starts empty while Filter stays null until it is assigned. A result with no periods
			// therefore carries an empty criteria list.
			this.ActivityFollowUpSemiElaboratedCriteria = new List<ActivityFollowUpSemiElaboratedCriterion>();
		}
	}
}
