/*
 * Byte attribute that parses and formats with the current culture and defaults to zero.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class UByteAttribute : SingleValueAttribute<byte>
	{
		public UByteAttribute()
		{
		}


        public UByteAttribute(string name, byte value) : base(name, value)
		{
		}

		public override void SetValueFromString(string value)
		{
			// The range is 0 to 255, so "256" and "-1" throw OverflowException and "abc" throws
			// FormatException.
			Value = Byte.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
		}

		public override string GetStringFromValue()
		{
			return Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		public override byte CreateDefaultValue()
		{
			return 0;
		}
	}
}
