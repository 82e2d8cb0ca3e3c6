/*
 * Holds one result row of a sow search: identity numbers, the last event of the last parity,
 * presence data, and covering and localization details. The presence members repeat those of
 * BreederRangePresence, but here they are serialized under their full property names, not letter
 * codes.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class FilteredSow
	{
		#region Propriétés
		[DataMember]
		[Key]
		public Guid SowId { get; set; }

		[DataMember]
		public string RegisterNo { get; set; }
		[DataMember]
		public string AdditionalNo { get; set; }
		[DataMember]
		public string EarTagNo { get; set; }
		[DataMember]
		public string SpecificNo { get; set; }

		#region Dernier événement parité
		/// <summary>
		/// Every member of this group is nullable, unlike EntryDate and EntryParity below.
		/// </summary>
		[DataMember]
		public DateTime? LastEventLastParityDate { get; set; }
		[DataMember]
		public BreedingEventKind? LastEventLastParityKind { get; set; }
		[DataMember]
		public BreedingEventNature? LastEventLastParityNature { get; set; }
		[DataMember]
		public int? LastEventLastParityParity { get; set; }
		[DataMember]
		public Guid? LastEventLastParityBatchId { get; set; }
		#endregion

		#region Présence
		[DataMember]
		public DateTime EntryDate { get; set; }
		[DataMember]
		public int EntryParity { get; set; }
		[DataMember]
		public DateTime? OutputDate { get; set; }
		[DataMember]
		public BreedingEventNature? OutputNature { get; set; }
		#endregion

		[DataMember]
		public bool ExistCovering { get; set; }
		[DataMember]
		public Guid? LocalizationId { get; set; }
		#endregion
	}
}
