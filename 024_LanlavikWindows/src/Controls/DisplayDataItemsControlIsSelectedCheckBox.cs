/*
 * Finds the list view item whose template hosts this check box and the extended data grid around
 * that item, and then forces selection of the item's data in that grid. The search runs in
 * OnApplyTemplate, and its results are stored in two fields that back the Item and DataGridOwner
 * properties. These fields are not set before the template is applied. When
 * IsSelectedCheckBoxExecuted runs, it hands the row's content to the grid only if that content is
 * an ISelectableObject.
 */
namespace Lanlavik.Windows.Controls {
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Media;

    internal class DisplayDataItemsControlIsSelectedCheckBox : ExtendedDataGridIsSelectedCheckBoxBase {

        private ListViewItem _listViewItem;
        private ExtendedDataGrid _dataGridOwner;

        private ListViewItem ListViewItem {
            get {
                return this._listViewItem;
            }
        }

        internal override object Item {
            get {
                return this._listViewItem.Content;
            }
        }

        internal override ExtendedDataGrid DataGridOwner {
            get {
                return this._dataGridOwner;
            }
        }


        public override void OnApplyTemplate() {
            base.OnApplyTemplate();

            ListViewItem listViewItem = null;
            FrameworkElement current = this;
            // The loop climbs TemplatedParent links rather than visual parents. It stops at the
            // first ListViewItem, or with listViewItem left null when a templated parent is
            // missing or is not a FrameworkElement.
            while (listViewItem == null && current != null) {
                current = current.TemplatedParent as FrameworkElement;
                if (current != null) {
                    listViewItem = current as ListViewItem;
                }
            }

            // The grid is looked up from the list view item upward, so the owner is whatever
            // ExtendedDataGrid encloses that row.
            ExtendedDataGrid dataGrid = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedDataGrid), listViewItem) as ExtendedDataGrid;

            this._listViewItem = listViewItem;
            this._dataGridOwner = dataGrid;
        }

        /// <summary>
        /// Content that does not implement ISelectableObject is ignored, and nothing is selected.
        /// </summary>
        internal override void IsSelectedCheckBoxExecuted() {
            ISelectableObject sel = this.Item as ISelectableObject;
            if (sel != null) {
                this.DataGridOwner.ForceSelectionItem(sel);
            }
        }
    }
}
