/*
 * Holds one dated event for a breeder in a production unit, with kind, nature, parity, batch,
 * transfer batch and localization. Members use the short wire names A to K.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class BreedingEvent
	{
		#region Propriétés
		/// <summary>
		/// With EmitDefaultValue = false, default values are not written: an IsReal of false, a
		/// null Parity or a Guid.Empty id are absent from the payload and read back as those
		/// defaults.
		/// </summary>
		[DataMember(EmitDefaultValue = false, Name = "A")]
		[Key]
		public Guid Id { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "B")]
		public Guid ProductionUnitId { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "C")]
		public Guid? BatchId { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "D")]
		public Guid BreederId { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "E")]
		public DateTime? EventDate { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "F")]
		public BreedingEventKind Kind { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "G")]
		public int? Parity { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "H")]
		public BreedingEventNature Nature { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "I")]
		public bool IsReal { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "J")]
		public Guid? TransferBatchId { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "K")]
		public Guid? LocalizationId { get; set; }
		#endregion
	}
}
