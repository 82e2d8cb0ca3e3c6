/*
 * String attribute whose allowed values are Normal and Underline.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class LabelDecorationEnumAttribute : StringAttribute
	{
		public LabelDecorationEnumAttribute()
		{
			this.AutorizedValues.Add("Normal");
			this.AutorizedValues.Add("Underline");
		}

        

		/// <summary>
		/// this() adds both entries before the name is set.
		/// </summary>
		public LabelDecorationEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
