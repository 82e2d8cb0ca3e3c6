using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
	#region ImportDeliveryBreeder
  //-----------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe ImportDeliveryBreeder
  /// </summary>
	//-----------------------------------------------------------------------------------------------------------------
	[System.Runtime.Serialization.DataContractAttribute()]
	public class ImportDeliveryBreeder
	{
		#region Accesseurs

		/// <summary>
		/// Identifiant
		/// </summary>
		[DataMember]
		[Key]
		public Guid Id { get; set; }

		/// <summary>
		/// Unité de production
		/// </summary>
		[DataMember]
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// Numéro PO
		/// </summary>
		[DataMember]
		public string AdditionalNo { get; set; }

		/// <summary>
		/// Numéro de l'exploitation où vit l'animal
		/// </summary>
		[DataMember]
		public string SiteNumber { get; set; }

		/// <summary>
		/// Numéro de l'exploitation où il est né
		/// </summary>
		[DataMember]
		public string OriginSiteNumber { get; set; }

		/// <summary>
		/// Origine de l'animal
		/// </summary>		
		[DataMember]
		public string OriginNo { get; set; }

		/// <summary>
		/// Numéro spécifique livré en plus du numéro d'identification
		/// </summary>
		[DataMember]
		public string SpecificNo { get; set; }

		/// <summary>
		/// Numéro de boucle
		/// </summary>
		[DataMember]
		public string EarTagNo { get; set; }

		/// <summary>
		/// Numéro de registre
		/// </summary>
		[DataMember]
		public string RegisterNo { get; set; }

		/// <summary>
		/// Sexe
		/// </summary>
		[DataMember]
		public Sex? Sex { get; set; }

		/// <summary>
		/// Code race
		/// </summary>
		[DataMember]
		public string BreedCode { get; set; }

		/// <summary>
		/// Ascendance du père
		/// </summary>
		[DataMember]
		public ImportDeliveryGenealogy Father { get; set; }

		/// <summary>
		/// Ascendance de la mère
		/// </summary>
		[DataMember]
		public ImportDeliveryGenealogy Mother { get; set; }

		/// <summary>
		/// Date de naissance
		/// </summary>
		[DataMember]
		public DateTime? BirthDate { get; set; }

		/// <summary>
		/// Date de l'événement livraison
		/// </summary>
		[DataMember]
		public DateTime? DeliveryDate { get; set; }

		/// <summary>
		/// Numéro de BL
		/// </summary>
		[DataMember]
		public string DeliveryNo { get; set; }

		/// <summary>
		/// Poids du livré
		/// </summary>
		[DataMember]
		public decimal? Weight { get; set; }

		/// <summary>
		/// Nombre de mamelles
		/// </summary>
		[DataMember]
		public int? TeatsNumber { get; set; }

		/// <summary>
		/// Parité observée à la saillie
		/// </summary>
		[DataMember]
		public int? CoveringParity { get; set; }

		/// <summary>
		/// Date de saillie
		/// </summary>
		[DataMember]
		public DateTime? CoveringDate { get; set; }

		/// <summary>
		/// Type de saillie
		/// </summary>
		[DataMember]
		public string CoveringType { get; set; }

		/// <summary>
		/// Numéro PO du verrat
		/// </summary>
		[DataMember]
		public string CoveringBoarAdditionalNo { get; set; }

		/// <summary>
		/// Type d'erreur
		/// </summary>
		[DataMember]
		public ImportDeliveryErrorKind ErrorKind { get; set; }
		#endregion
	}
	#endregion
}
