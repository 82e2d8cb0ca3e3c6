using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Check box of the framework (bool editor of forms, dynamic controls and tree view headers).
    /// </summary>
    public class ExtendedCheckBox : CheckBox
    {
    }
}
