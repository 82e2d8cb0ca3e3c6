/*
 * String attribute listing the button names and button groups a control may take, such as Next,
 * NavigateButtons or AllButtonsForDataGrid.
 */
using Lanlavik.Transformer.Base;

namespace Lanlavik.Transformer.Paml.Designer.Model
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public class ButtonsAttribute : StringAttribute
	{
		public ButtonsAttribute()
		{
			// The Collection keeps entries in insertion order. Value is one plain string, and
			// nothing here combines or splits these names.
			this.AutorizedValues.Add("None");
			this.AutorizedValues.Add("First");
			this.AutorizedValues.Add("Previous");
			this.AutorizedValues.Add("Next");
			this.AutorizedValues.Add("Last");
			this.AutorizedValues.Add("NavigateButtons");
			this.AutorizedValues.Add("Append");
			this.AutorizedValues.Add("Delete");
			this.AutorizedValues.Add("Post");
			this.AutorizedValues.Add("Cancel");
			this.AutorizedValues.Add("AppendButtons");
			this.AutorizedValues.Add("Refresh");
			this.AutorizedValues.Add("Copy");
			this.AutorizedValues.Add("Others");
			this.AutorizedValues.Add("PasteInExcel");
			this.AutorizedValues.Add("GroupedTyping");
			this.AutorizedValues.Add("DataGridButtons");
			this.AutorizedValues.Add("AllButtons");
			this.AutorizedValues.Add("AllButtonsForDataGrid");
		}

		/// <summary>
		/// Like the other list attributes, this() fills the list first and then Name is stored.
		/// </summary>
		public ButtonsAttribute(string name)
			: this()
		{
			Name = name;
		}
	}
}
