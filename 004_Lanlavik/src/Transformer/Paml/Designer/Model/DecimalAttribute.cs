/*
 * Decimal attribute that parses and formats with the current culture and defaults to zero.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class DecimalAttribute : SingleValueAttribute<decimal>
	{
		public DecimalAttribute()
		{
		}

        public DecimalAttribute(string name, decimal value) : base(name, value)
		{
		}

		public override void SetValueFromString(string value)
		{
			// The decimal separator follows the culture: "1,5" reads as 1.5 under a French culture
			// but as 15 under en-US, where the comma groups thousands.
			Value = Decimal.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
		}

		public override string GetStringFromValue()
		{
			return Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		public override decimal CreateDefaultValue()
		{
			return Decimal.Zero;
		}
	}
}
