using System;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
	/// <summary>
	/// Verrat d'insémination exporté (un reproducteur mâle avec ses données d'insémination).
	/// </summary>
	public class ExportBreedingBoarAI : ExportBreedingBreeder
	{
		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ExportBreedingBoarAI()
		{
			this.Sex = Sex.Male;
		}

		/// <summary>
		/// Date de début de production
		/// </summary>
		public DateTime? StartDate { get; set; }

		/// <summary>
		/// Date de fin de production
		/// </summary>
		public DateTime? EndDate { get; set; }

		/// <summary>
		/// Numéro du centre d'insémination
		/// </summary>
		public string CenterAINumber { get; set; }

		/// <summary>
		/// Numéro de l'élevage de production
		/// </summary>
		public string FarmAINumber { get; set; }
	}
}
