/*
 * Code-behind for a WPF window whose content is declared in XAML.
 */
namespace MemoryAudit.Application
{
    using System.Windows;
    using System.Windows.Controls;
    using MemoryAudit.UI;
    /// <summary>
    /// Interaction logic for DebugMemoryForm.xaml
    /// </summary>
    public partial class DebugMemoryForm : Window
    {
        public DebugMemoryForm()
        {
            // Builds the XAML-declared controls; skipping it leaves the window empty.
            this.InitializeComponent();
        }
    }
}
