using System.Windows;

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UI
{
    /// <summary>
    /// Window that copies the mapped components of a version of the application to its current version
    /// (<see cref="ViewModelCreateNewVersion"/> as data context).
    /// </summary>
    public partial class CreateNewVersion : Window
    {
        public CreateNewVersion()
        {
            InitializeComponent();
        }
    }
}
