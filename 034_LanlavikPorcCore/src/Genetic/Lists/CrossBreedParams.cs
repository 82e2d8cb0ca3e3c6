using System;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
	/// <summary>
	/// Paramètres pour la lecture d'un croisement de race.
	/// </summary>
	public class CrossBreedParams
	{
		/// <summary>
		/// Identifiant de l'unité de production concernée.
		/// </summary>
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// Identifiant de la race de la truie du croisement de race.
		/// Peut ne pas être renseigné.
		/// </summary>
		public Nullable<Guid> ChildBreedId { get; set; }

		/// <summary>
		/// Identifiant de la race de la mère du croisement de race.
		/// Peut ne pas être renseigné.
		/// </summary>
		public Nullable<Guid> MotherBreedId { get; set; }

		/// <summary>
		/// Identifiant de la race du père du croisement de race.
		/// Peut ne pas être renseigné.
		/// </summary>
		public Nullable<Guid> FatherBreedId { get; set; }
	}
}
