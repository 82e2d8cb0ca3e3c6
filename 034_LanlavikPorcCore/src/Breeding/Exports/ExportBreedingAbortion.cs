/*
 * Represents an abortion as an exported breeding event. The constructor sets the inherited Kind
 * and Nature, so every new instance is already tagged as an abortion. Runt is nullable, so an
 * unknown count (null) stays distinct from a recorded count of zero.
 */
namespace Lanlavik.Porc.Core.Breeding.Exports
{
	#region ExportBreedingAbortion
	//-------------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Classe ExportBreedingAbortion
	/// </summary>
	//-------------------------------------------------------------------------------------------------------------------------------
	public class ExportBreedingAbortion : ExportBreedingEvent
	{
		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ExportBreedingAbortion()
		{
			// Set at construction, so code that builds an instance never has to choose the kind
			// itself.
			this.Kind   = BreedingEventKind.Abortion;
			// No particular nature applies to an abortion, so Nature is set to None.
			this.Nature = BreedingEventNature.None;
		}
		#endregion

		#region Accesseurs
		/// <summary>
		/// Nombre d'avortons
		/// </summary>
		public int? Runt { get; set; }
		#endregion
	}
	#endregion
}
