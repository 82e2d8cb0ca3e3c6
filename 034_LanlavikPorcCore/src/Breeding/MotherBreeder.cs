/*
 * Describes a mother breeder keyed by its AdditionalNo string, with an optional breed id.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class MotherBreeder
	{
		#region Propriétés
		[DataMember]
		[Key]
		public string AdditionalNo { get; set; }
		[DataMember]
		public Guid? BreedId { get; set; }
		#endregion
	}
}
