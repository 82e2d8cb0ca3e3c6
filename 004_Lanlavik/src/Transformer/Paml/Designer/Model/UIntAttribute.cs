/*
 * Unsigned int attribute that parses and formats with the current culture and defaults to zero.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class UIntAttribute : SingleValueAttribute<uint>
	{
		public UIntAttribute()
		{
		}

        
        public UIntAttribute(string name, uint value) : base(name, value)
		{
		}

		public override void SetValueFromString(string value)
		{
			// The range is 0 to 4294967295, so "-1" and "4294967296" throw OverflowException and
			// "abc" throws FormatException.
			Value = UInt32.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
		}

		public override string GetStringFromValue()
		{
			return Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		public override uint CreateDefaultValue()
		{
			return 0;
		}
	}
}
