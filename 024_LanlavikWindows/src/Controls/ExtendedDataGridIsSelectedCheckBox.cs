/*
 * Row-header check box for the extended data grid that forwards clicks to the grid's selection.
 * The base class turns off tab stops and, after a click made while it holds focus, calls an
 * abstract hook. The derived class finds its row header by walking TemplatedParent links when its
 * template is applied. Through that header it reaches the row's item and owning grid, then asks
 * the grid to force-select the item when the item is selectable.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    internal abstract class ExtendedDataGridIsSelectedCheckBoxBase : CheckBox
    {
        static ExtendedDataGridIsSelectedCheckBoxBase()
        {
            // Tab stop deactivated.
            Control.IsTabStopProperty.OverrideMetadata(typeof(ExtendedDataGridIsSelectedCheckBoxBase), new FrameworkPropertyMetadata(false));
        }

        #region Object Overrides Methods

        protected override void OnClick()
        {
            base.OnClick();

            // The hook runs only when the box still holds focus after the base click handling.
            if (IsFocused)
            {
                IsSelectedCheckBoxExecuted();
            }
        }

        #endregion Object Overrides Methods

        internal abstract object Item { get; }

        internal abstract ExtendedDataGrid DataGridOwner { get; }

        internal abstract void IsSelectedCheckBoxExecuted();
    }

    internal class ExtendedDataGridIsSelectedCheckBox : ExtendedDataGridIsSelectedCheckBoxBase
    {
        private Microsoft.Windows.Controls.Primitives.DataGridRowHeader _rowHeaderOwner;

        #region Constructors

        public ExtendedDataGridIsSelectedCheckBox() : base()
        {
            // Press mode raises the click on mouse down instead of on release.
            ClickMode = ClickMode.Press;
        }

        #endregion Constructors

        #region Private Properties

        private Microsoft.Windows.Controls.Primitives.DataGridRowHeader RowHeaderOwner
        {
            get { return _rowHeaderOwner; }
        }

        private Microsoft.Windows.Controls.DataGridRow RowOwner
        {
            get { return _rowHeaderOwner.ParentRow; }
        }

        #endregion Private Properties
        #region Overrides Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Microsoft.Windows.Controls.Primitives.DataGridRowHeader rowHeader = null;
            FrameworkElement current = this;
            // The loop stops at the first templated ancestor that is a row header, or when the
            // chain ends, which leaves the field null.
            while ((rowHeader == null) && (current != null))
            {
                FrameworkElement parent = current.TemplatedParent as FrameworkElement;
                if (parent != null)
                {
                    rowHeader = parent as Microsoft.Windows.Controls.Primitives.DataGridRowHeader;
                }

                current = parent;
            }
            _rowHeaderOwner = rowHeader;
        }
        #endregion Overrides Methods
        #region Override Methods

        internal override object Item
        {
            // These getters depend on OnApplyTemplate having found a row header; with a null field
            // they throw NullReferenceException.
            get { return _rowHeaderOwner.ParentRow.Item; }
        }

        internal override ExtendedDataGrid DataGridOwner
        {
            get { return _rowHeaderOwner.ParentRow.DataGridOwner as ExtendedDataGrid; }
        }

        #endregion Override Methods

        #region Internal Methods

        internal override void IsSelectedCheckBoxExecuted()
        {
            var item = Item as ISelectableObject;
            if (item != null)
            {
                DataGridOwner.ForceSelectionItem(item);
            }
        }

        #endregion Internal Methods
    }
}
