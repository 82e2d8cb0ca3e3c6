using System.Windows;
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
	/// <summary>
	/// Interaction logic for UserCreationControl.xaml
	/// </summary>

	public partial class UserCreationControl : UIControl
	{
		/// <summary>
		/// The control has no logic of its own. Everything comes from the XAML loaded here.
		/// </summary>
		public UserCreationControl()
		{
			this.InitializeComponent();
			
		}
	}
}
