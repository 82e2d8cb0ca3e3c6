/*
 * Reports a register number with an optional output date and a usage flag, in the same shape as
 * EarTagNoUse.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class RegisterNoUse
	{
		#region Propriétés
		[DataMember]
		public string RegisterNo { get; set; }
		[DataMember]
		public DateTime? RegisterNoOutputDate { get; set; }
		[DataMember]
		public bool IsRegisterNoUse { get; set; }
		#endregion
	}
}
