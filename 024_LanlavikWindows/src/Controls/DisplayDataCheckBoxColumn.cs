/*
 * Provides a DataGrid check-box column whose tooltip is a separate CheckBox bound like the
 * column's cells, and routes the extended-column sort flag to the base column's own property.
 */
namespace Lanlavik.Windows.Controls
{
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Controls.Primitives;
    using System.Windows;

    /// <summary>
    /// Colonne pour la vue <see cref="DisplayData"/>
    /// contenant une CheckBox.
    /// </summary>
    public class DisplayDataCheckBoxColumn : ExtendedDataGridCheckBoxColumn, IDisplayDataColumn
    {
        #region IDisplayDataColumn Members

        FrameworkElement IDisplayDataColumn.PrepareTypeTooltip()
        {
            CheckBox lTypeTooltip = new CheckBox();
            // Reuses the column's Binding, so the tooltip's checked state comes from whatever data
            // context the tooltip receives.
            lTypeTooltip.SetBinding(CheckBox.IsCheckedProperty, this.Binding);
            return lTypeTooltip;
        }

        #endregion

        /// <summary>
        /// Explicit interface implementation: reads and writes through IExtendedDataGridColumn
        /// change the base CanUserSort.
        /// </summary>
        bool IExtendedDataGridColumn.CanUserSort
        {
            get { return base.CanUserSort; }
            set { base.CanUserSort = value; }
        }

    }
}
