/*
 * Describes one parent of a breeder, copying the parent's number, breed, birth third, birth date
 * and sex into the row.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class ParentBreeder
	{
		#region Propriétés
		/// <summary>
		/// BreederId and ParentId both carry Key, so a row is identified by the pair even though
		/// ParentId is nullable.
		/// </summary>
		[DataMember]
		[Key]
		public Guid BreederId { get; set; }
		[DataMember]
		[Key]
		public Guid? ParentId { get; set; }
		[DataMember]
		public string ParentAdditionalNo { get; set; }
		[DataMember]
		public Guid? ParentBreedId { get; set; }
		[DataMember]
		public Guid? ParentBirthThirdId { get; set; }
		[DataMember]
		public DateTime? ParentBirthDate { get; set; }
		[DataMember]
		public Sex ParentSex { get; set; }
		#endregion
	}
}
