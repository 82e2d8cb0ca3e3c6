using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Radio button of the framework (forms and PAML radio inputs).
    /// </summary>
    public class ExtendedRadioButton : RadioButton
    {
    }
}
