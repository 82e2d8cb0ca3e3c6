namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
	#region ImportDeliveryProgress
  //-----------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe ImportDeliveryProgress
  /// </summary>
	//-----------------------------------------------------------------------------------------------------------------
	public class ImportDeliveryProgress
	{
		#region Accesseurs

		/// <summary>
		/// Pourcentage de traitement
		/// </summary>
		public int PercentValue { get; set; }

		/// <summary>
		/// Libellé d'information
		/// </summary>
		public string Label { get; set; }
		#endregion
	}
	#endregion
}
