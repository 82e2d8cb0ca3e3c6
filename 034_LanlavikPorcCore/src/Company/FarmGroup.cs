/*
 * Serializable farm group with one-letter contract names; IntegratedProfileId is nullable, so a
 * group may have no integrated profile.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Company
{
	[DataContract(Name = "FG")]
	public class FarmGroup
	{
		[DataMember(Name = "A")]
		[Key]
		public Guid Id { get; set; }

		[DataMember(Name = "B")]
		public string Name { get; set; }

		[DataMember(Name = "C")]
		public FarmGroupType FarmGroupType { get; set; }

		[DataMember(Name = "D")]
		public Guid? IntegratedProfileId { get; set; }

		[DataMember(Name = "E")]
		public string ClientId { get; set; }
	}
}
