using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of a grid column: its position, width, visibility and sort.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class ExtendedDataGridColumnFormatState : FormatStateElementBase
    {
        /// <summary>
        /// Initializes a visible column state with no width (NaN).
        /// </summary>
        public ExtendedDataGridColumnFormatState()
        {
            Width = double.NaN;
            IsVisible = true;
        }

        /// <summary>Gets or sets the display position.</summary>
        [DataMember]
        public int Order { get; set; }

        /// <summary>Gets or sets the width (NaN for the column's own).</summary>
        [DataMember]
        public double Width { get; set; }

        /// <summary>Gets or sets whether the column is shown.</summary>
        [DataMember]
        public bool IsVisible { get; set; }

        /// <summary>Gets or sets the sort direction (null: not sorted).</summary>
        [DataMember]
        public ListSortDirection? SortDirection { get; set; }

        /// <summary>Gets or sets the rank of the column among the sorted ones.</summary>
        [DataMember]
        public int SortOrder { get; set; }
    }
}
