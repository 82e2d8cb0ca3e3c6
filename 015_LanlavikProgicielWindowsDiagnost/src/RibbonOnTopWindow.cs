using System.Windows;
using System.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Host;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    /// <summary>
    /// Floating window kept above the others that shows the application's tool bar (its ribbon), for the screens
    /// where the ribbon is hidden.
    /// </summary>
    internal class RibbonOnTopWindow : Window
    {
        private static RibbonOnTopWindow _instance;

        private RibbonOnTopWindow()
        {
            Topmost = true;
            SizeToContent = SizeToContent.Height;
            Width = 800;
            ToolBarActionControl toolBar = new ToolBarActionControl();
            Binding toolBarBinding = new Binding("ToolBarSource");
            toolBarBinding.Source = UIManager.Instance;
            toolBar.SetBinding(ToolBarActionControl.ActionProperty, toolBarBinding);
            Content = toolBar;
            Closed += (sender, e) => _instance = null;
        }

        /// <summary>
        /// The window, shown; a closed window is made again.
        /// </summary>
        public static RibbonOnTopWindow Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RibbonOnTopWindow();
                    _instance.Show();
                }
                return _instance;
            }
        }
    }
}
