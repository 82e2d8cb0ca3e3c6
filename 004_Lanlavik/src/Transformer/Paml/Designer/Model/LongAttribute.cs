/*
 * Long attribute that parses and formats with the current culture and defaults to zero.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class LongAttribute : SingleValueAttribute<long>
	{
		public LongAttribute()
		{
		}

        
        public LongAttribute(string name, long value) : base(name, value)
		{
		}

		public override void SetValueFromString(string value)
		{
			// Int64.Parse throws OverflowException past the 64-bit signed range, so
			// "9223372036854775808" fails, and FormatException on text that is not a number.
			Value = Int64.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
		}

		public override string GetStringFromValue()
		{
			return Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		public override long CreateDefaultValue()
		{
			return 0;
		}
	}
}
