using System.Windows.Controls;

namespace Lanlavik.Progiciel.Windows.Diagnostics.BindingAudit
{
	/// <summary>
	/// Logique d'interaction pour BindingErrorHelperToolTip.xaml
	/// </summary>
	public partial class BindingErrorHelperToolTip : UserControl
	{
		public BindingErrorHelperToolTip()
		{
			// Loads the XAML markup; until it runs, the xLabel field stays null.
			InitializeComponent();
		}
	}
}
