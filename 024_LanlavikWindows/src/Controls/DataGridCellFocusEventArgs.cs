/*
 * Event data carrying one column name; only code in the same assembly can construct it, and the
 * name is then assigned through the property.
 */
using System;

namespace Lanlavik.Windows.Controls
{
    public class DataGridCellFocusEventArgs : EventArgs
    {
        #region Fields

        private String _columnName;
        #endregion Fields

        #region Constructors

        internal DataGridCellFocusEventArgs()
        { }

        #endregion Constructors

        public String ColumnName
        {
            get
            {
                return _columnName;
            }
            set
            {
                _columnName = value;
            }
        }
    }
}
