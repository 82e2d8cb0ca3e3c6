using System.Windows.Controls.Primitives;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Repeat button of the framework (a button that repeats its click while held down).
    /// </summary>
    public class ExtendedRepeatButton : RepeatButton
    {
    }
}
