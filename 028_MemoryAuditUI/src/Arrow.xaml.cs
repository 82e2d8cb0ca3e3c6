using System.Windows;
using System.Windows.Controls;

namespace MemoryAudit.UI
{
    /// <summary>
    /// Interaction logic for Arrow.xaml
    /// </summary>
    public partial class Arrow : UserControl
    {
        public Arrow()
        {
            // Loads Arrow.xaml; the xText field stays null until this returns.
            InitializeComponent();
        }
    }
}
