/*
 * Describes a breeding animal as a data contract: its key Id, sex and name, three identifying
 * numbers, and optional breed, birth date and birth third ids. Every property is a DataMember
 * serialized under its own property name.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class Breeder
	{
		#region Propriétés
		[DataMember]
		[Key]
		public Guid Id { get; set; }
		[DataMember]
		public Sex Sex { get; set; }
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string AdditionalNo { get; set; }
		[DataMember]
		public string OriginNo { get; set; }
		[DataMember]
		public string SpecificNo { get; set; }
		[DataMember]
		public Guid? BreedId { get; set; }
		[DataMember]
		public DateTime? BirthDate { get; set; }
		[DataMember]
		public Guid? BirthThirdId { get; set; }
		#endregion
	}
}
