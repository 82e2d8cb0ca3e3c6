using System.Collections.ObjectModel;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// The contexts saved from a focused element up to its root; the deepest first.
    /// </summary>
    public class FocusManagerContextCollection : Collection<FocusManagerContext>
    {
    }
}
