/*
 * String attribute whose allowed values are the expand directions Down, Right, Left and Up.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class ExpandDirectionEnumAttribute : StringAttribute
	{
		public ExpandDirectionEnumAttribute()
		{
			this.AutorizedValues.Add("Down");
			this.AutorizedValues.Add("Right");
			this.AutorizedValues.Add("Left");
			this.AutorizedValues.Add("Up");
		}

        

		/// <summary>
		/// this() fills the allowed list before Name is set.
		/// </summary>
		public ExpandDirectionEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
