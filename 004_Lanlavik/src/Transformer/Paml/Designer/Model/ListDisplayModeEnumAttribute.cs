/*
 * String attribute listing display modes, from Default and TextOnly to Image, Date and InForm.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class ListDisplayModeEnumAttribute : StringAttribute
	{
		public ListDisplayModeEnumAttribute()
		{
			this.AutorizedValues.Add("Default");
			this.AutorizedValues.Add("TextOnly");
			this.AutorizedValues.Add("ButtonOnly");
			this.AutorizedValues.Add("ButtonWithText");
			this.AutorizedValues.Add("Image");
			this.AutorizedValues.Add("Date");
			this.AutorizedValues.Add("InForm");
		}

        

		/// <summary>
		/// this() fills the list before the name is set.
		/// </summary>
		public ListDisplayModeEnumAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
