using Lanlavik.Porc.Core.Breeding;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Logs
{
	/// <summary>
	/// Paramètres de filtre du lecteur des journaux de tatouages de truie.
	/// </summary>
	[DataContract]
	public class FilterLogTattooingSowParams
	{
		/// <summary>
		/// Identifiant de l'unité de production sur laquelle s'applique le filtre.
		/// </summary>
		[DataMember]
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// Indique si le journal des tatouages des truies ignore les verrats de retour (true) ou non (false).
		/// </summary>
		[DataMember]
		public bool OnlySows { get; set; }
	}
}
