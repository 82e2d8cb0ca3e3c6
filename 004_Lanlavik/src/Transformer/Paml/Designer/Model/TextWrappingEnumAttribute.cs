/*
 * String attribute whose allowed values are Wrap and NoWrap.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class TextWrappingEnumAttribute : StringAttribute
	{
		public TextWrappingEnumAttribute()
		{
			this.AutorizedValues.Add("Wrap");
			this.AutorizedValues.Add("NoWrap");
		}

        

		/// <summary>
		/// this() adds both entries before the name is set.
		/// </summary>
		public TextWrappingEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
