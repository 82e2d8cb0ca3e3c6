using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
	#region ImportDeliveryWizard
  //-----------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe ImportDeliveryWizard
  /// </summary>
	//-----------------------------------------------------------------------------------------------------------------
	public class ImportDeliveryWizard
	{
		#region Accesseurs

		/// <summary>
		/// Fichier à importer
		/// </summary>
		public ImportDeliveryFile File { get; set; }

		/// <summary>
		/// Rapport d'import
		/// </summary>
		public ImportDeliveryReport Report { get; set; }

		/// <summary>
		/// Paramétrage
		/// </summary>
		public ImportDeliverySetting Setting { get; set; }

		/// <summary>
		/// Reproducteurs livrés
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
    public List<ImportDeliveryBreeder> DeliveryBreeders { get; set; }

		/// <summary>
		/// Retour d'avancement
		/// </summary>
		public ImportDeliveryProgress Progress { get; set; }
		#endregion
	}
	#endregion
}
