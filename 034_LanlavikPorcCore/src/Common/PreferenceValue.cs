/*
 * Holds one value of a preference in nullable typed slots (int, decimal, bool, Guid), alongside
 * optional Parity and date-value identifiers.
 */
using System;

namespace Lanlavik.Porc.Core.Common
{
	public class PreferenceValue
	{
		public Preference PreferenceId { get; set; }
		public int? Parity { get; set; }
		public Guid? PreferenceDateValueId { get; set; }
		public int? IntValue { get; set; }
		public decimal? DecimalValue { get; set; }
		public bool? BoolValue { get; set; }
		public Guid? GuidValue { get; set; }
	}
}
