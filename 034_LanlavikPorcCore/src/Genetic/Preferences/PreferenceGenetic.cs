using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Preferences
{
	/// <summary>
	/// Préférences concernant la sélection génétique.
	/// </summary>
	[DataContract]
	public class PreferenceGenetic
	{
		/// <summary>
		/// Préférences concernant les unités de production.
		/// </summary>
		[DataMember]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public Dictionary<System.Guid, PreferenceGeneticProductionUnit> PreferenceProductionUnits { get; set; }

		/// <summary>
		/// Constructeur.
		/// </summary>
		public PreferenceGenetic()
		{
			// Starts empty so callers can add entries without a null check. DataContractSerializer
			// does not run this constructor when it deserializes, so a received instance may still
			// hold null.
			PreferenceProductionUnits = new Dictionary<System.Guid, PreferenceGeneticProductionUnit>();
		}
	}
}
