/*
 * Value type pairing the latest observation date with the last weaning date; both are nullable.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Company
{
	[DataContract]
	public struct ProductionUnitLastEventDates
	{
		[DataMember]
		public DateTime? ObservationDateMax { get; set; }
		[DataMember]
		public DateTime? LastWeaningDate { get; set; }
	}
}
