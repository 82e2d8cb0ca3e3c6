using System;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
	#region ImportDeliveryFile
  //-----------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe ImportDeliveryFile
  /// </summary>
	//-----------------------------------------------------------------------------------------------------------------
	[System.Runtime.Serialization.DataContractAttribute()]
	public class ImportDeliveryFile
	{
		#region Accesseurs

		/// <summary>
		/// Unité de production
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// Nom du fichier
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string FileName { get; set; }

		/// <summary>
		/// Date du fichier
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public DateTime FileDate { get; set; }

		/// <summary>
		/// Taille en octets du fichier
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public long FileSize { get; set; }
		#endregion
	}
	#endregion
}
