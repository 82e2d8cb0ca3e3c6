using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of a grid: its columns and the paths it is grouped by.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class ExtendedDataGridFormatState : FormatStateElementBase
    {
        /// <summary>
        /// Initializes a state with no column and no grouping.
        /// </summary>
        public ExtendedDataGridFormatState()
        {
            ColumnFormatStates = new List<ExtendedDataGridColumnFormatState>();
        }

        /// <summary>Gets or sets the states of the columns.</summary>
        [DataMember]
        public List<ExtendedDataGridColumnFormatState> ColumnFormatStates { get; set; }

        /// <summary>Gets or sets the property paths the rows are grouped by, in order (null: grouping not saved).</summary>
        [DataMember]
        public List<string> GroupDescriptions { get; set; }
    }
}
