using System.Windows;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Implements default local behavior for UserControl
    /// </summary>
    public class UserControlFormatStateBehavior : ContentControlFormatStateBehavior
    {
    }
}
