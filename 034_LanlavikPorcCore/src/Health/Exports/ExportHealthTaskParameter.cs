using Lanlavik.Porc.Core.Common.Repositories;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Exports
{
	/// <summary>
	/// Paramètres nécessaires à l'export des traitements.
	/// </summary>
	[DataContract]
	public class ExportHealthTaskParameter
	{
		/// <summary>
		/// Identifiant du groupe (optionnel).
		/// </summary>
		[DataMember]
		public Guid? FarmGroupId { get; set; }

		/// <summary>
		/// Identifiant de la ferme (optionnel).
		/// </summary>
		[DataMember]
		public Guid? FarmId { get; set; }

		/// <summary>
		/// Identifiants des unités de production à imprimer.
		/// </summary>
		[DataMember]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> ProductionUnitIds { get; set; }

		/// <summary>
		/// Identifiant du référentiel (optionnel).
		/// </summary>
		[DataMember]
		public RepositoryConceptEntityKey RepositoryId { get; set; }

		/// <summary>
		/// Date de début de validité pour l'export.
		/// </summary>
		[DataMember]
		public DateTime? StartTreatmentDate { get; set; }

		/// <summary>
		/// Date de fin de validité pour l'export.
		/// </summary>
		[DataMember]
		public DateTime? EndTreatmentDate { get; set; }

		/// <summary>
		/// Identifiant du rapport de traitement utilisé.
		/// </summary>
		[DataMember]
		public Guid TreatmentReportId { get; set; }

		/// <summary>
		/// Identifiant du modèle d'export
		/// </summary>
		[DataMember]
		public int SpecificationId { get; set; }
	}
}
