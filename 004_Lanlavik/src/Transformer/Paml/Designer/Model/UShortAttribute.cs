/*
 * Unsigned short attribute that parses and formats with the current culture and defaults to zero.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class UShortAttribute : SingleValueAttribute<ushort>
	{
		public UShortAttribute()
		{
		}

        
        public UShortAttribute(string name, ushort value) : base(name, value)
		{
		}

		public override void SetValueFromString(string value)
		{
			// The range is 0 to 65535, so "65536" and "-1" throw OverflowException and "abc"
			// throws FormatException.
			Value = UInt16.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
		}

		public override string GetStringFromValue()
		{
			return Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		public override ushort CreateDefaultValue()
		{
			return 0;
		}
	}
}
