/*
 * Records one stay of a breeder in a production unit: entry date, parity and nature, then an
 * optional output date and nature. Members go on the wire as the letters A to F, so a property can
 * be renamed freely, but changing a Name breaks existing payloads.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class BreederRangePresence
	{
		[DataMember(EmitDefaultValue = false, Name = "A")]
		public Guid ProductionUnitId { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "B")]
		public DateTime EntryDate { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "C")]
		public int EntryParity { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "D")]
		public BreedingEventNature EntryNature { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "E")]
		public DateTime? OutputDate { get; set; }
		[DataMember(EmitDefaultValue = false, Name = "F")]
		public BreedingEventNature? OutputNature { get; set; }

		// !!! NE PAS SERIALISER !!! Propriété ajoutée pour Porc'Conception V4 en HPrice, inutile pour V3
		public LeavingMode? LeavingMode { get; set; }

		/// <summary>
		/// The data contract serializer does not run constructors, so a deserialized instance takes
		/// EntryNature from the payload, or the enum's zero value when the member was omitted.
		/// </summary>
		public BreederRangePresence()
		{
			EntryNature = BreedingEventNature.EntryStandard;
		}
	}
}
