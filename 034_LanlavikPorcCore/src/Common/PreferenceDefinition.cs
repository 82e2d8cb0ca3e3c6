/*
 * Describes constraints for one preference, keyed by its Preference value: optional numeric
 * bounds, a required flag, a display format and a read-only flag.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common
{
	[DataContract]
	public class PreferenceDefinition
	{
		[Key, DataMember]
		public Preference PreferenceId { get; set; }   
		[DataMember]
		public decimal? MinValue { get; set; }		
		[DataMember]
		public decimal? MaxValue { get; set; }		
		[DataMember]
		public bool Mandatory { get; set; }		
		[DataMember]
		public string FormatText { get; set; }
	    [DataMember]
	    public bool ReadOnly { get; set; }
	}
}
