/*
 * String attribute whose allowed values are Horizontal and Vertical.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class LabelOrientationEnumAttribute : StringAttribute
	{
		public LabelOrientationEnumAttribute()
		{
			this.AutorizedValues.Add("Horizontal");
			this.AutorizedValues.Add("Vertical");
		}

        

		/// <summary>
		/// this() adds both entries before the name is set.
		/// </summary>
		public LabelOrientationEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
