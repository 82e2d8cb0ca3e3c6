using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
	#region ImportDeliveryGenealogy
	//-----------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe ImportDeliveryGenealogy
  /// </summary>
	//-----------------------------------------------------------------------------------------------------------------
	[System.Runtime.Serialization.DataContractAttribute()]
	public class ImportDeliveryGenealogy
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
		/// Numéro de l'exploitation où il est né
		/// </summary>
		[DataMember]
		public string OriginSiteNumber { get; set; }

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
		/// Date de naissance
		/// </summary>
		[DataMember]
		public DateTime? BirthDate { get; set; }
    #endregion
	}
	#endregion
}
