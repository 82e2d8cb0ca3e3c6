/*
 * Toolbar action extending ToolBarRootAction, with its content defined in paired XAML markup.
 */
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.UIContracts.Menus
{
	public partial class ToolBarAction : ToolBarRootAction
	{
		#region Constructeurs
		/// <summary>
		/// InitializeComponent loads the XAML-defined content when the action is constructed.
		/// </summary>
		public ToolBarAction() { InitializeComponent(); }
		#endregion
	}	
}
