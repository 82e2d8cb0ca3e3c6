using System;

namespace Lanlavik.Porc.Core.Health.Exports
{
	/// <summary>
	/// Structure contenant les informations des la pondération d'une unité sanitaire.
	/// </summary>
	public struct ExportHealthUnitFactor
	{
		/// <summary>
		/// Identifiant de l'unité sanitaire.
		/// </summary>
		public int HealthUnitId { get; set; }

		/// <summary>
		/// Identifiant de la pondération (peut ne pas être renseignée).
		/// </summary>
		public Nullable<int> UnitFactorId { get; set; }
	}
}
