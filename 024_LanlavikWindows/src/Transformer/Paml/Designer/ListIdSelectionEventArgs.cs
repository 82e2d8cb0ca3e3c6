using System.ComponentModel;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Asks the designer's host for the list id of a list setting; the host sets it or cancels.
    /// </summary>
    public class ListIdSelectionEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets or sets the list id set now.
        /// </summary>
        public string OldListId { get; set; }

        /// <summary>
        /// Gets or sets the list id chosen by the host.
        /// </summary>
        public string NewListId { get; set; }
    }
}
