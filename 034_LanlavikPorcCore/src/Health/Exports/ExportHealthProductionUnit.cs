using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Exports
{
	/// <summary>
	/// Classe contenant les informations d'une unité de production pour les impressions d'export.
	/// </summary>
	[DataContract]
	public class ExportHealthProductionUnit
	{
		/// <summary>
		/// Identifiant de l'unité de production.
		/// <para>Clef obligatoire.</para>
		/// </summary>
		[DataMember]
		[Key]
		public Guid Id { get; set; }

		/// <summary>
		/// Numéro de l'unité de production.
		/// </summary>
		[DataMember]
		public string SiteNumber { get; set; }

		/// <summary>
		/// Nom de l'unité de production.
		/// </summary>
		[DataMember]
		public string Name { get; set; }

		/// <summary>
		/// Nom de la ferme.
		/// </summary>
		[DataMember]
		public string FarmName { get; set; }

		/// <summary>
		/// Date du dernier traitement de l'unité de production.
		/// </summary>
		[DataMember]
		public DateTime? LastTreatmentDate { get; set; }

		/// <summary>
		/// Date du dernier export de l'unité de production.
		/// </summary>
		[DataMember]
		public DateTime? LastExportDate { get; set; }

		/// <summary>
		/// Date de période de début du dernier export de l'unité de production.
		/// </summary>
		[DataMember]
		public DateTime? LastExportStartDate { get; set; }

		/// <summary>
		/// Date de période de fin du dernier export de l'unité de production.
		/// </summary>
		[DataMember]
		public DateTime? LastExportEndDate { get; set; }

		/// <summary>
		/// Adresse de l'unité de production.
		/// </summary>
		[DataMember]
		public string Address { get; set; }

		/// <summary>
		/// Nom de la ville de l'unité de production.
		/// </summary>
		[DataMember]
		public string CityName { get; set; }

		/// <summary>
		/// Code postal de l'unité de production.
		/// </summary>
		[DataMember]
		public string PostalCode { get; set; }
	}
}
