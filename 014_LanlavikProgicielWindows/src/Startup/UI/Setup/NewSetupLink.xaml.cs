/*
 * Form that binds to itself and shows a client setup link; clicking the hyperlink starts
 * ClientSetupLink through the shell and closes the form.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Setup
{
	/// <summary>
	/// Interaction logic for NewSetupLink.xaml
	/// </summary>
	public partial class NewSetupLink : UIFormBase
	{
		public NewSetupLink()
		{
			InitializeComponent();
			this.DataContext = this;
		}

		public string ClientSetupLink
		{
			get;
			set;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void xHLink_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Close comes after Start inside the try, so if starting fails the form stays
				// open.
				System.Diagnostics.Process.Start(ClientSetupLink);
				this.Close();
			}
			catch { }
		}
	}
}
