/*
 * DateTime attribute that parses and formats with the current culture.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class DateTimeAttribute : SingleValueAttribute<DateTime>
	{
		public DateTimeAttribute()
		{
		}

        public DateTimeAttribute(string name, DateTime value) : base(name, value)
		{
		}

		public override DateTime CreateDefaultValue()
		{
			// An unset date is DateTime.MinValue rather than any real date.
			return DateTime.MinValue;
		}

		public override void SetValueFromString(string value)
		{
			// Day and month order and separators follow the culture, so text written on one
			// machine may fail to parse, or parse differently, on a machine with another culture.
			Value = DateTime.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
		}

		public override string GetStringFromValue()
		{
			return Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}
	}
}
