using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
	#region ExportBreedingAdoptiveWeaning
	//-------------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Classe ExportBreedingAdoptiveWeaning
	/// </summary>
	//-------------------------------------------------------------------------------------------------------------------------------
	public class ExportBreedingAdoptiveWeaning : ExportBreedingEvent
	{
		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ExportBreedingAdoptiveWeaning()
		{
			// The weaning kind is paired with the adoptive nature. This is what tells this event
			// apart from the other weaning exports that share BreedingEventKind.Weaning.
			this.Kind = BreedingEventKind.Weaning;
			this.Nature = BreedingEventNature.WeaningAdoptif;
			// The mortality list starts empty rather than null, so a weaning with no recorded
			// deaths exports an empty list. Callers can add mortality causes without creating the
			// list first.
			this.PigletMortalities = new List<ExportBreedingPigletMortalityValue>();
		}
		#endregion

		#region Accesseurs
		/// <summary>
		/// Nombre d'adoptés
		/// </summary>
		public int AdoptedNumber { get; set; }

		/// <summary>
		/// Nombre de sortis
		/// </summary>
		public int RemovedNumber { get; set; }

		/// <summary>
		/// Nombre de morts
		/// </summary>
		public int DeadNumber { get; set; }

		/// <summary>
		/// Nombre de sevrés
		/// </summary>
		public int WeanedByNumber { get; set; }

		/// <summary>
		/// Age moyen en jours des sevrés
		/// </summary>
		public int WeanedAverageAge { get; set; }

		/// <summary>
		/// Poids total des sevrés
		/// </summary>
		public decimal? WeanedTotalWeight { get; set; }

		/// <summary>
		/// Identifiant du tiers ou personnel exploitant
		/// </summary>
		public Guid? OperatorThirdId { get; set; }

		/// <summary>
		/// Causes de mortalité
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<ExportBreedingPigletMortalityValue> PigletMortalities { get; set; }
		#endregion
	}
	#endregion
}
