using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Base of the application's main control (hosted by the main window).
    /// </summary>
    public class ApplicationControlBase : UserControl
    {
        /// <summary>Whether the application uses the automation peers (loaded from the settings by the application).</summary>
        public bool IsUseAutomationPeer { get; protected set; }
    }
}
