/*
 * Gives one breeder's presence in a production unit over a start-to-end window, with entry date
 * and parity, first covering date and output date. ProductionUnitId and BreederId both carry Key,
 * and only the covering and output dates are nullable.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class VolumeSows
	{
		#region Propriétés
		[DataMember]
		[Key]
		public Guid ProductionUnitId { get; set; }
		[DataMember]
		[Key]
		public Guid BreederId { get; set; }
		[DataMember]
		public DateTime StartDate { get; set; }
		[DataMember]
		public DateTime EndDate { get; set; }
		[DataMember]
		public DateTime EntryDate { get; set; }
		[DataMember]
		public int EntryParity { get; set; }
		[DataMember]
		public DateTime? FirstCoveringDate { get; set; }
		[DataMember]
		public DateTime? OutputDate { get; set; }
		#endregion
	}
}
