using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Column whose cells each show a dynamic cell (<see cref="IDynamicCellBase"/>) in a <see cref="DynamicControl"/>
    /// that takes the cell's data type, lookup and format. <see cref="DynamicBinding"/> gives the cell from the row's
    /// item (for a <see cref="DynamicRow"/>, its property name names the cell).
    /// </summary>
    public class ExtendedDataGridDynamicColumn : DataGridColumn
    {
        /// <summary>The dynamic cell a generated control shows.</summary>
        private static readonly DependencyProperty CellProperty = DependencyProperty.RegisterAttached(
            "Cell", typeof(object), typeof(ExtendedDataGridDynamicColumn), new PropertyMetadata(null, OnCellChanged));

        private System.Windows.Controls.DataGrid _owner;

        public ExtendedDataGridDynamicColumn()
        {
            InterdictBeginEdit = true;
        }

        /// <summary>
        /// The binding giving the dynamic cell of the row's item.
        /// </summary>
        public BindingBase DynamicBinding { get; private set; }

        /// <summary>
        /// Gets or sets the binding giving the dynamic cell (kept in <see cref="DynamicBinding"/>).
        /// </summary>
        public BindingBase Binding
        {
            get { return DynamicBinding; }
            set { DynamicBinding = value; }
        }

        /// <summary>
        /// While true, a click does not start the edit of a yes/no cell: its <see cref="DynamicControl"/> lifts the ban
        /// for the click it takes itself.
        /// </summary>
        internal bool InterdictBeginEdit { get; set; }

        protected override FrameworkElement GenerateElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            return CreateControl(dataItem, true);
        }

        protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            return CreateControl(dataItem, false);
        }

        private DynamicControl CreateControl(object dataItem, bool isInViewMode)
        {
            ListenBeginningEdit();
            var control = new DynamicControl(isInViewMode) { Column = this };
            var binding = DynamicBinding as Binding;
            var row = dataItem as DynamicRow;
            if (row != null && binding != null)
            {
                control.SetValue(CellProperty, row.GetCell(binding.Path.Path));
            }
            else if (binding != null)
            {
                Binding cellBinding = BindingHelper.GetCopyBinding(binding);
                cellBinding.Source = dataItem;
                cellBinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(control, CellProperty, cellBinding);
            }
            return control;
        }

        private static void OnCellChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (DynamicControl)d;
            var cell = e.NewValue as IDynamicCellBase;
            if (cell == null)
            {
                return;
            }
            control.DynamicCell = cell;
            control.DataType = cell.CellType;
            control.LookupKind = cell.LookupKind;
            control.FormatText = cell.FormatText;
            control.FixedDecimal = cell.FixedDecimal;
            control.FixedInteger = cell.FixedInteger;
            control.MaxLength = cell.MaxLength;
            control.TextAlignment = cell.TextAlignment;
            control.Binding = new Binding("Value") { Source = cell };
        }

        private void ListenBeginningEdit()
        {
            System.Windows.Controls.DataGrid owner = DataGridOwner;
            if (owner != _owner)
            {
                if (_owner != null)
                {
                    _owner.BeginningEdit -= DataGridOwner_BeginningEdit;
                }
                if (owner != null)
                {
                    owner.BeginningEdit += DataGridOwner_BeginningEdit;
                }
                _owner = owner;
            }
        }

        private void DataGridOwner_BeginningEdit(object sender, System.Windows.Controls.DataGridBeginningEditEventArgs e)
        {
            if (InterdictBeginEdit && e.Column == this && e.EditingEventArgs is MouseButtonEventArgs)
            {
                var control = GetCellContent(e.Row) as DynamicControl;
                if (control != null && control.DataType == DynamicDataType.Bool)
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
