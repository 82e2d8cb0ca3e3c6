using System;
using System.Windows;
using System.Windows.Controls;
using DataGridCell = System.Windows.Controls.DataGridCell;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Date column of the <see cref="ExtendedDataGrid"/>: the date shown as text, an <see cref="ExtendedDatePicker"/>
    /// when editing; filterable as a date.
    /// </summary>
    public class ExtendedDataGridDatePickerColumn : ExtendedDataGridTextColumn
    {
        static ExtendedDataGridDatePickerColumn()
        {
            Type type = typeof(ExtendedDataGridDatePickerColumn);
            TextTypeProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(TextType.Date));
            DataTypeForFilterProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(DataTypeForFilter.Date));
        }

        /// <summary>
        /// A date picker bound to the value.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var datePicker = new ExtendedDatePicker();
            ExtendedDataGridUtils.ApplyStyle(this, true, false, datePicker);
            ExtendedDataGridUtils.ApplyBinding(this, datePicker, DatePicker.SelectedDateProperty);
            ExtendedDataGridUtils.InitializeCellEditingElement((Microsoft.Windows.Controls.DataGridCell)cell);
            return datePicker;
        }

        /// <summary>
        /// Focuses the date picker and keeps the date it started with.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            var datePicker = editingElement as DatePicker;
            if (datePicker == null)
            {
                return base.PrepareCellForEdit(editingElement, editingEventArgs);
            }
            datePicker.Focus();
            return datePicker.SelectedDate;
        }

        /// <summary>
        /// Puts the date back when editing is cancelled.
        /// </summary>
        protected override void CancelCellEdit(FrameworkElement editingElement, object uneditedValue)
        {
            var datePicker = editingElement as DatePicker;
            if (datePicker == null)
            {
                base.CancelCellEdit(editingElement, uneditedValue);
                return;
            }
            datePicker.SelectedDate = (DateTime?)uneditedValue;
        }
    }
}
