/*
 * Serializable input for an export task: an optional farm group and farm, the delivery ids, a
 * repository key, a treatment report id and a specification number. Its contract members keep
 * their property names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
	[DataContract]
	public class ExportGeneticTaskParameter
	{
		[DataMember]
		public Guid? FarmGroupId { get; set; }

		[DataMember]
		public Guid? FarmId { get; set; }

		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> DeliveryIds { get; set; }

		[DataMember]
		public RepositoryConceptEntityKey RepositoryId { get; set; }

		[DataMember]
		public Guid TreatmentReportId { get; set; }

		[DataMember]
		public int SpecificationId { get; set; }

		/// <summary>
		/// DataContractSerializer does not run constructors, so after deserialization this list
		/// comes only from the payload.
		/// </summary>
		public ExportGeneticTaskParameter()
		{
			DeliveryIds = new List<Guid>();
		}
	}
}
