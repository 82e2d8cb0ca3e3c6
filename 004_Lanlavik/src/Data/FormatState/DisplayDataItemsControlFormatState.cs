using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of a list of a display-data control (the grid's columns and grouping).
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class DisplayDataItemsControlFormatState : ExtendedDataGridFormatState
    {
    }
}
