/*
 * Records, for one concept id, the last export date and the start and end of the exported period,
 * all optional.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.ExportDatas
{
	[DataContract]
	public class ExportDataHistory
	{
		[DataMember]
		public Guid ConceptId { get; set; }
		[DataMember]
		public DateTime? LastExportDate { get; set; }
		[DataMember]
		public DateTime? StartPeriodDate { get; set; }
		[DataMember]
		public DateTime? EndPeriodDate { get; set; }
	}
}
