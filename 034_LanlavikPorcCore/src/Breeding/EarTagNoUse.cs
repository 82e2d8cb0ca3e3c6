/*
 * Reports an ear tag number with an optional output date and a usage flag, all serialized by name.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class EarTagNoUse
	{
		#region Propriétés
		[DataMember]
		public string EarTagNo { get; set; }
		[DataMember]
		public DateTime? EarTagNoOutputDate { get; set; }
		[DataMember]
		public bool IsEarTagNoUse { get; set; }
		#endregion
	}
}
