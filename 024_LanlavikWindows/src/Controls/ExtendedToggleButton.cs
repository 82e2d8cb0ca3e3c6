using System.Windows.Controls.Primitives;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents a button that keeps its checked state (the toggle button of the framework's forms).
    /// </summary>
    public class ExtendedToggleButton : ToggleButton
    {
    }
}
