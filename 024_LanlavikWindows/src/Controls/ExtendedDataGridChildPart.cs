/*
 * A child grid that hands its group expand and collapse commands to MasterDataGridObject and keeps
 * its ActionsOnGroupsRightType bound to the master's value. When loaded, it finds its rows
 * presenter in the template and swallows that presenter's bring-into-view requests. Its context
 * menu gets two actions, expand all and collapse all, whose override right type comes from
 * bindings. Columns added to this grid skip the rights update the base grid performs.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// ExtendedDataGridChildPart
    /// </summary>
    public class ExtendedDataGridChildPart : ExtendedDataGrid
    {
        #region Properties

        /// <summary>
        /// Holds the presenter found on Loaded so its handler can be detached when a different
        /// presenter is set.
        /// </summary>
        private DataGridRowsPresenter _rowsPresenter;
        /// <summary>
        /// The property is set-only. The setter moves the handler from the old presenter to the new
        /// one, so a repeated Loaded neither leaves a stale presenter subscribed nor attaches the
        /// handler twice.
        /// </summary>
        private DataGridRowsPresenter RowsPresenter
        {
            set
            {
                if (_rowsPresenter != null)
                {
                    _rowsPresenter.RequestBringIntoView -= _rowsPresenter_RequestBringIntoView;
                }
                _rowsPresenter = value;

                if (_rowsPresenter != null)
                {
                    _rowsPresenter.RequestBringIntoView += _rowsPresenter_RequestBringIntoView;
                }
            }
        }
        private void _rowsPresenter_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // RequestBringIntoView bubbles up to ancestors such as a ScrollViewer. Marking it
            // handled here stops them from scrolling when a row asks to be brought into view.
            e.Handled = true;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ExtendedDataGridChildPart() : base()
        {
            // The template part can only be looked up once the template is applied, so the search
            // waits for Loaded.
            this.Loaded += new RoutedEventHandler(ExtendedDataGridChildPart_Loaded);
            // The binding path is the registered property name, so this grid's
            // ActionsOnGroupsRightType follows the same property on the master grid object taken
            // at construction.
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding(ActionsOnGroupsRightTypeProperty.Name);
            binding.Source = MasterDataGridObject;
            System.Windows.Data.BindingOperations.SetBinding(this, ActionsOnGroupsRightTypeProperty, binding);
		}

        private void ExtendedDataGridChildPart_Loaded(object sender, RoutedEventArgs e)
        {
            // The template part is looked up by name, and the setter handles a null result by
            // leaving no presenter subscribed.
            RowsPresenter = ExtendedVisualTreeHelper.GetChildByName<DataGridRowsPresenter>(this, "PART_RowsPresenter");
        }

        #endregion
        /// <summary>
        /// All four group command handlers answer through the master grid, so this child's expand
        /// and collapse state and behaviour are the master's.
        /// </summary>
        internal override bool CollapseAllGroupsCommand_CanExecute(object parameter)
        {
            return MasterDataGridObject.CollapseAllGroupsCommand_CanExecute(parameter);
        }
        internal override void CollapseAllGroupsCommand_Execute(object parameter)
        {
            MasterDataGridObject.CollapseAllGroupsCommand_Execute(parameter);
        }
        internal override bool ExpandAllGroupsCommand_CanExecute(object parameter)
        {
            return MasterDataGridObject.ExpandAllGroupsCommand_CanExecute(parameter);
        }
        internal override void ExpandAllGroupsCommand_Execute(object parameter)
        {
            MasterDataGridObject.ExpandAllGroupsCommand_Execute(parameter);
        }
        /// <summary>
        /// Builds the two group actions and appends them to this grid's internal context menu.
        /// </summary>
        internal override void BuildContextualActionsOfMyOwn()
        {
            // Create the action "Expand All Groups"
            Lanlavik.Windows.Input.Action expandAllGroupsAction = new Lanlavik.Windows.Input.Action();
            expandAllGroupsAction.Header = Lanlavik.FrameworkResources.Instance.GetString("Controls.ExpandAllGroups");
            expandAllGroupsAction.Command = ExpandAllGroupsCommand;
            expandAllGroupsAction.Uid = "x_iActionDG_1";

            // Expand all depends on two values: this grid's right type and the master's
            // CanOpenAllGroups. The converter combines them into the action's override right type.
            System.Windows.Data.MultiBinding multiBinding = new System.Windows.Data.MultiBinding();
            multiBinding.Converter = new ExtendedDataGridOpenAllGroupsConverter();

            System.Windows.Data.Binding binding = new System.Windows.Data.Binding(ActionsOnGroupsRightTypeProperty.Name);
            binding.Source = this;
            multiBinding.Bindings.Add(binding);

            binding = new System.Windows.Data.Binding(CanOpenAllGroupsProperty.Name);
            binding.Source = MasterDataGridObject;
            multiBinding.Bindings.Add(binding);

            // The combined result drives FunctionManager.OverrideRightType on the expand action.
            System.Windows.Data.BindingOperations.SetBinding(expandAllGroupsAction, Lanlavik.Windows.Rights.FunctionManager.OverrideRightTypeProperty, multiBinding);

            _contextMenuInternal.Items.Add(expandAllGroupsAction);

            // Create the action "Collapse All Groups"
            Lanlavik.Windows.Input.Action collapseAllGroupsAction = new Lanlavik.Windows.Input.Action();
            collapseAllGroupsAction.Header = Lanlavik.FrameworkResources.Instance.GetString("Controls.CollapseAllGroups");
            collapseAllGroupsAction.Command = CollapseAllGroupsCommand;
            collapseAllGroupsAction.Uid = "x_iActionDG_2";

            // Collapse all is bound to the right type alone, without the master's
            // CanOpenAllGroups.
            binding = new System.Windows.Data.Binding(ActionsOnGroupsRightTypeProperty.Name);
            binding.Source = this;
            System.Windows.Data.BindingOperations.SetBinding(collapseAllGroupsAction, Lanlavik.Windows.Rights.FunctionManager.OverrideRightTypeProperty, binding);

            _contextMenuInternal.Items.Add(collapseAllGroupsAction);
        }

        /// <summary>
        /// If the parameter <paramref name="column"/> is a part from the main datagrid the method does nothing.
        /// </summary>
        /// <param name="column">
        /// The new column in this <see cref="ExtendedDataGridChildPart"/> created on the fly.
        /// </param>
        protected override void UpdateRightsOnAddedColumn(DataGridColumn column)
        {
            // Do nothing
        }
    }
}
