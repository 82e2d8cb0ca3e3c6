using System.Windows;

namespace Lanlavik.Windows.Lookups.Descriptor
{
    /// <summary>
    /// A lookup shown in a drop-down list under its control.
    /// </summary>
    public class ComboBoxDescriptor : ControlDescriptor
    {
        private int _nbMaxDisplayedElements = 10;
        private FormatStateMode _formatStateMode = FormatStateMode.None;
        private string _formatStateId = "Main";

        /// <summary>
        /// Number of rows the list shows before scrolling (10 by default; 0: no limit).
        /// </summary>
        public int NbMaxDisplayedElements
        {
            get { return _nbMaxDisplayedElements; }
            set { _nbMaxDisplayedElements = value; }
        }

        /// <summary>
        /// True if the mouse wheel moves the selection in the list.
        /// </summary>
        public bool NavigateOnMouseWheel { get; set; }

        /// <summary>
        /// Content shown under the list, or null.
        /// </summary>
        public DataTemplate FooterPart { get; set; }

        /// <summary>
        /// Whether the layout of the list (its format state) is kept.
        /// </summary>
        public FormatStateMode FormatStateMode
        {
            get { return _formatStateMode; }
            set { _formatStateMode = value; }
        }

        /// <summary>
        /// Id of the kept layout.
        /// </summary>
        public string FormatStateId
        {
            get { return _formatStateId; }
            set { _formatStateId = value; }
        }

        /// <summary>
        /// <see cref="LookupUIMode.ComboBox"/>.
        /// </summary>
        public override LookupUIMode Mode
        {
            get { return LookupUIMode.ComboBox; }
        }
    }
}
