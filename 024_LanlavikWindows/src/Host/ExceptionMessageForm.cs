using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Host
{
    /// <summary>
    /// Form showing the message of a critical error (read-only, selectable text).
    /// </summary>
    public class ExceptionMessageForm : UIFormBase
    {
        private readonly TextBox _messageBox = new TextBox
        {
            IsReadOnly = true,
            TextWrapping = TextWrapping.Wrap,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
        };

        /// <summary>Initializes the form.</summary>
        public ExceptionMessageForm()
        {
            Content = _messageBox;
        }

        /// <summary>The message shown.</summary>
        public string DisplayedMessage
        {
            get { return _messageBox.Text; }
            set { _messageBox.Text = value; }
        }
    }
}
