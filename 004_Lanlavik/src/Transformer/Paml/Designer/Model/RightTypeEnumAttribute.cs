/*
 * String attribute whose allowed values are None, Hidden, Collapsed, ReadOnly and ReadWrite.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class RightTypeEnumAttribute : StringAttribute
	{
		public RightTypeEnumAttribute()
		{
			this.AutorizedValues.Add("None");
			this.AutorizedValues.Add("Hidden");
			this.AutorizedValues.Add("Collapsed");
			this.AutorizedValues.Add("ReadOnly");
			this.AutorizedValues.Add("ReadWrite");
		}

        
		/// <summary>
		/// this() fills the list before the name is set.
		/// </summary>
		public RightTypeEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
