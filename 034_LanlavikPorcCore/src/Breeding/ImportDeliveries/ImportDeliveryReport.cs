using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
	#region ImportDeliveryReport
  //-----------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe ImportDeliveryReport
  /// </summary>
	//-----------------------------------------------------------------------------------------------------------------
	public class ImportDeliveryReport
	{
		#region Constructeurs

    /// <summary>
    /// Constructeur par défaut
    /// </summary>
    public ImportDeliveryReport()
		{
			// Every list starts empty rather than null, so code that fills or reads the report can
			// add to or loop over any list without a null check. An animal that is neither
			// imported nor refused would appear nowhere in the report.
			ImportedBreeders = new List<ImportDeliveryBreeder>();
			// The four refused lists split the rejections by cause: sex, PO number, already
			// existing, and other errors. The sum of all five list counts gives the number of
			// animals that were processed.
			RefusedBreedersSex = new List<ImportDeliveryBreeder>();
			RefusedBreedersAdditionalNo = new List<ImportDeliveryBreeder>();
			RefusedBreedersExist = new List<ImportDeliveryBreeder>();
			// This list catches any refusal that matches none of the three named causes. New
			// causes land here unless a dedicated list is added.
			RefusedBreedersOthers = new List<ImportDeliveryBreeder>();
		}
		#endregion

		#region Accesseurs

		/// <summary>
		/// Reproducteurs retenus
		/// </summary>
		/// <value>Peut être vide</value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
		public List<ImportDeliveryBreeder> ImportedBreeders { get; set; }

		/// <summary>
		/// Reproducteurs rejetés pour erreur de sexe
		/// </summary>
		/// <value>Peut être vide</value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
		public List<ImportDeliveryBreeder> RefusedBreedersSex { get; set; }

		/// <summary>
		/// Reproducteurs rejetés pour erreur de numéro PO
		/// </summary>
		/// <value>Peut être vide</value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
		public List<ImportDeliveryBreeder> RefusedBreedersAdditionalNo { get; set; }

		/// <summary>
		/// Reproducteurs rejetés car déjà existants
		/// </summary>
		/// <value>Peut être vide</value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
		public List<ImportDeliveryBreeder> RefusedBreedersExist { get; set; }
		
		/// <summary>
		/// Reproducteurs rejetés pour d'autres erreurs
		/// </summary>
		/// <value>Peut être vide</value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
		public List<ImportDeliveryBreeder> RefusedBreedersOthers { get; set; }

		/// <summary>
		/// Indicateur d'import annulé
		/// </summary>
		public bool IsCanceled { get; set; }
		#endregion
	}
	#endregion
}
