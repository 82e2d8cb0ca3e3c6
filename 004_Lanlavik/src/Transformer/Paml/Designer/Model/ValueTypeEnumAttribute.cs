/*
 * String attribute listing value kinds: Text, Decimal, Double, Currency, Int, Date and Bool.
 */
using System;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class ValueTypeEnumAttribute : StringAttribute
	{
		public ValueTypeEnumAttribute()
		{
			this.AutorizedValues.Add("Text");
			this.AutorizedValues.Add("Decimal");
			this.AutorizedValues.Add("Double");
			this.AutorizedValues.Add("Currency");
			this.AutorizedValues.Add("Int");
			this.AutorizedValues.Add("Date");
			this.AutorizedValues.Add("Bool");
		}

        

		/// <summary>
		/// this() fills the list before the name is set.
		/// </summary>
		public ValueTypeEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
