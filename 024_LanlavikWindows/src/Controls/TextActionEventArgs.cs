namespace Lanlavik.Windows.Controls
{
    using System.ComponentModel;

    /// <summary>
    /// Data of an action on a text box's text (cut, paste, clearing by the mask) that a handler can cancel.
    /// </summary>
    public class TextActionEventArgs : CancelEventArgs
    {
    }
}
