/*
 * Describes a father breeder keyed by its AdditionalNo string rather than a Guid, with an optional
 * breed id and a name.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class FatherBreeder
	{
		#region Propriétés
		[DataMember]
		[Key]
		public string AdditionalNo { get; set; }
		[DataMember]
		public Guid? BreedId { get; set; }
		[DataMember]
		public string Name { get; set; }
		#endregion
	}
}
