using System.Collections.ObjectModel;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// The display modes a form allows.
    /// </summary>
    public class DisplayDataModeCollection : Collection<DisplayDataMode>
    {
    }
}
