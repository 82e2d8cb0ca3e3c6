/*
 * String attribute whose allowed values are Normal and Italic.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class LabelStyleEnumAttribute : StringAttribute
	{
		public LabelStyleEnumAttribute()
		{
			this.AutorizedValues.Add("Normal");
			this.AutorizedValues.Add("Italic");
		}

        

		/// <summary>
		/// this() adds both entries before the name is set.
		/// </summary>
		public LabelStyleEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
