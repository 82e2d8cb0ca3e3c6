/*
 * Names one partnership function and whether it is excluded, as a data contract.
 */
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
	[DataContract]
	public class PartnershipFunction
	{
		[DataMember]
		public string FunctionName { get; set; }
		[DataMember]
		public bool IsExcluded { get; set; }
	}
}
