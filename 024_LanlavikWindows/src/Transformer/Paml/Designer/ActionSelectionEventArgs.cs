using System.ComponentModel;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Asks the designer's host for the action (and its parameters) of an element; the host sets them or cancels.
    /// </summary>
    public class ActionSelectionEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets or sets the action set now.
        /// </summary>
        public string OldAction { get; set; }

        /// <summary>
        /// Gets or sets the action chosen by the host.
        /// </summary>
        public string NewAction { get; set; }

        /// <summary>
        /// Gets or sets the action parameters chosen by the host.
        /// </summary>
        public string ActionParameters { get; set; }
    }
}
