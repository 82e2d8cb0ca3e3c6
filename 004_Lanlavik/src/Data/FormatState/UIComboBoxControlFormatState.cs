using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of the list of a combo-box lookup (its columns' sort).
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class UIComboBoxControlFormatState : ExtendedDataGridFormatState
    {
    }
}
