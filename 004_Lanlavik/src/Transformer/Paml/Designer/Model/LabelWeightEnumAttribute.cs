/*
 * String attribute whose allowed values are Normal and Bold.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class LabelWeightEnumAttribute : StringAttribute
	{
		public LabelWeightEnumAttribute()
		{
			this.AutorizedValues.Add("Normal");
			this.AutorizedValues.Add("Bold");
		}

        

		/// <summary>
		/// this() adds both entries before the name is set.
		/// </summary>
		public LabelWeightEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
