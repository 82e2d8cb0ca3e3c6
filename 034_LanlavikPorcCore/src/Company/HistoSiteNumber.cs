/*
 * Records a former site number together with the date its use ended.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Company
{
	[DataContract]
	public class HistoSiteNumber
	{
		[DataMember]
		public DateTime EndUseDate { get; set; }
		[DataMember]
		public string Number { get; set; }
	}
}
