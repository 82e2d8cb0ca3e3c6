using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of a form window: its size, its window state and its display mode.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class UIFormFormatState : FormatStateElementBase
    {
        /// <summary>
        /// The states of a form window.
        /// </summary>
        [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
        public enum WindowStateEnum
        {
            /// <summary>Normal size.</summary>
            [EnumMember] Normal,
            /// <summary>Minimized.</summary>
            [EnumMember] Minimized,
            /// <summary>Maximized.</summary>
            [EnumMember] Maximized,
        }

        /// <summary>
        /// Initializes a state with no size (NaN).
        /// </summary>
        public UIFormFormatState()
        {
            Width = double.NaN;
            Height = double.NaN;
        }

        /// <summary>Gets or sets the width (NaN when not set).</summary>
        [DataMember]
        public double Width { get; set; }

        /// <summary>Gets or sets the height (NaN when not set).</summary>
        [DataMember]
        public double Height { get; set; }

        /// <summary>Gets or sets the window state.</summary>
        [DataMember]
        public WindowStateEnum WindowState { get; set; }

        /// <summary>Gets or sets the id of the display mode shown (its <c>DisplayDataMode.Id</c>, as the result modules set it).</summary>
        [DataMember]
        public string CurrentDisplayDataMode { get; set; }
    }
}
