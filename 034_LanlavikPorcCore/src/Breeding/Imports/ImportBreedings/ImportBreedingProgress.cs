namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
	/// <summary>
	/// Progression d'une action
	/// </summary>
	public class ImportBreedingProgress
	{
		#region properties

		/// <summary>
		/// Getter/Setter de PercentValue<para>Propriété publique de type <see cref="int"/></para>
		/// </summary>
		public int PercentValue { get; set; }

		/// <summary>
		/// Getter/Setter de Label<para>Propriété publique de type <see cref="string"/></para>
		/// </summary>
		public string Label { get; set; }

		#endregion
	}
}
