/*
 * Walks a stack of nested collection-view groups from the outermost group down to the one holding
 * a target item, expanding each group's expander and scrolling it into view until the target row
 * can be shown. Each step is queued on the dispatcher so layout and container generation can catch
 * up. The walk peeks the next group, waits for its GroupItem container, pops it as the current
 * group, opens its expander, switches to the generator of the rows presenter inside it, and
 * repeats. When the stack is empty, the target item's index is brought into view in the last
 * expander. The pending-operation fields and the re-entry flags are shared state that
 * StopAllLaunchers clears whenever a new path arrives.
 */
namespace Lanlavik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Threading;

    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Media;
    using Microsoft.Windows.Controls.Primitives;

    internal partial class ExtendedDataGridGroupExplorer
    {
        /// <summary>
        /// A later Launch supersedes the walk in progress, because assigning a different Path stops
        /// every pending step first.
        /// </summary>
        internal class DataGridRowGettingWorker
        {
            static internal bool IsDebugMode
            {
                get;
                set;
            }
            #region Constructors

            /// <summary>
            /// The callback is invoked when the next group has no container yet, and its boolean
            /// result decides whether the walk resumes at once (see ScrollIntoViewRequest).
            /// </summary>
            internal DataGridRowGettingWorker(ExtendedDataGrid dataGridOwner, ScrollIntoViewCallback scrollIntoViewCallBack)
            {
                _dataGridOwner = dataGridOwner;
                _scrollIntoViewCallBack = scrollIntoViewCallBack;
            }

            #endregion Constructors

            #region Methods

            /// <summary>
            /// The target item must be stored before Path is assigned, because the Path setter may
            /// start the walk immediately and the final step reads _targetItem. Passing the stack
            /// instance that is already the current path does nothing, since the setter only reacts
            /// to a changed reference.
            /// </summary>
            internal void Launch(Stack<CollectionViewGroup> path, object targetItem)
            {
                _targetItem = targetItem;
                Path = path;
            }

            /// <summary>
            /// Cancels pending steps and clears the re-entry flags, but leaves the path, the
            /// current group and the generator subscription as they are.
            /// </summary>
            internal void Stop()
            {
                StopAllLaunchers();
            }

            #endregion Methods

            #region Properties

            /// <summary>
            /// génération considerérée
            /// </summary>
            internal ItemContainerGenerator CurrentGenerator
            {
                // Starts as the grid's own generator on each new path and is replaced by the
                // generator of each opened expander's rows presenter, so group containers are
                // looked up one nesting level at a time.
                get
                {
                    return _currentGenerator;
                }

                set
                {
                    _currentGenerator = value;
                }
            }

            /// <summary>
            /// path to follow to item
            /// </summary>
            internal Stack<CollectionViewGroup> Path
            {
                get
                {
                    return _path;
                }

                set
                {
                    if (value != _path)//as the path is not the same, the target node will not be the same..                   
                    {
                        // Clearing the current group also removes the StatusChanged subscription
                        // on the watched generator, so a generator from the previous walk no
                        // longer restarts GetContainer.
                        CurrentCollectionViewGroup = null;
                        StopAllLaunchers();

                        _path = value;
                        // Each walk starts at the grid's top level because the top of the stack is
                        // the outermost group.
                        _currentGenerator = _dataGridOwner.ItemContainerGenerator;
                        if (_path != null)
                        {
                            // A null path only cancels; a non-null path runs its first step
                            // synchronously.
                            GetContainer();
                        }
                    }
                }
            }

            internal CollectionViewGroup CurrentCollectionViewGroup
            {
                get
                {
                    return _currentCollectionViewGroup != null ? _currentCollectionViewGroup : null;
                }

                set
                {
                    // Any change of group, including setting it to null, drops the StatusChanged
                    // subscription through CurrentObservatedGenerator.
                    if (_currentCollectionViewGroup != value)
                    {
                        //clean the previous collectionViewGroup handler
                        CurrentObservatedGenerator = null;
                        //set the new one
                        _currentCollectionViewGroup = value;
                    }
                }
            }

            #endregion Properties

            #region Private

            private System.Windows.Controls.ItemContainerGenerator _currentGenerator;


            private Stack<CollectionViewGroup> _path;
            private readonly ScrollIntoViewCallback _scrollIntoViewCallBack;
            private ExtendedDataGrid _dataGridOwner;
            private object _targetItem;

            private CollectionViewGroup _currentCollectionViewGroup;
            bool _isMakingVisible;
            bool _isExpanderOpening;
            private bool _inScrollIntoViewRequest;
            private DispatcherOperation _getContainerLauncherOperation;
            private DispatcherOperation _scrollLauncherOperation;
            private DispatcherOperation _bringIntoViewInExpanderLauncherOperation;
            private DispatcherOperation _openExpanderLauncherOperation;
            private DispatcherOperation _findContainerLauncherOperation;
            private DispatcherOperation _nextNodeLauncherOperation;

            /// <summary>
            /// Every pending step is reset here, including the next-node pop, and the re-entry flags
            /// are cleared so a later walk can run.
            /// </summary>
            private void StopAllLaunchers()
            {
                DispatcherOperationUtils.Reset(ref _nextNodeLauncherOperation);
                _isMakingVisible = false;
                _isExpanderOpening = false;
                DispatcherOperationUtils.Reset(ref _getContainerLauncherOperation);
                DispatcherOperationUtils.Reset(ref _scrollLauncherOperation);
                DispatcherOperationUtils.Reset(ref _bringIntoViewInExpanderLauncherOperation);
                DispatcherOperationUtils.Reset(ref _openExpanderLauncherOperation);
                DispatcherOperationUtils.Reset(ref _findContainerLauncherOperation);
            }

            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "No need to decouple this method.")]
            private void GetContainer()
            {
                // Both flags mark a step already queued (an expander opening, or a group being
                // made visible). Returning here keeps StatusChanged notifications and other
                // callers from starting a parallel step while that one is pending.
                if (_isExpanderOpening)
                {
                    return;
                }

                if (_isMakingVisible)
                {
                    return;
                }

                // While the scroll callback runs, a call is not processed inline: one deferred
                // GetContainer is queued at Loaded priority instead. Once that operation exists,
                // further calls in the same request fall through and run normally.
                if (_inScrollIntoViewRequest && _getContainerLauncherOperation == null)//prevent loop on scrollIntoView
                {
                    _getContainerLauncherOperation = _dataGridOwner.Dispatcher.BeginInvoke((Action<DataGridRowGettingWorker>)((worker) =>
                        {
                            worker._getContainerLauncherOperation = null;
                            worker.GetContainer();
                        }),
                        DispatcherPriority.Loaded, this);
                    return;
                }
                // Any scroll request still queued for a previous attempt is discarded before the
                // next step is chosen.
                DispatcherOperationUtils.Reset(ref _scrollLauncherOperation);

                // An empty stack means every group has been popped, and CurrentCollectionViewGroup
                // is the bottom-level group that contains the target.
                if (! _path.Any())
                {
                    if (CurrentCollectionViewGroup != null)
                    {
                        {
                            var groupExpander = CurrentExpander;
                            var groupItem = CurrentCollectionViewGroup;

                            if (groupExpander != null)
                            {
                                groupExpander.BringIntoView();
                                groupExpander.IsExpanded = true;

                                // This step is queued at Background priority so the expander can
                                // expand and lay out its rows before the target's index is looked
                                // up. Inside the callback, the expander is looked up again from
                                // the group instead of reusing the captured one.
                                _bringIntoViewInExpanderLauncherOperation = Dispatcher.CurrentDispatcher.BeginInvoke((Action)(() =>
                                {
                                    Expander groupExpanderInsideDispatcher = FindGroupExpander(groupItem);
                                    if (groupExpanderInsideDispatcher != null)
                                    {
                                        var rowsPesenter = groupExpanderInsideDispatcher.FindVisualChild<DataGridRowsPresenter>();
                                        if (rowsPesenter != default(DataGridRowsPresenter))
                                        {
                                            var generator = rowsPesenter.ItemContainerGenerator as ItemContainerGenerator;
                                            if (generator != default(ItemContainerGenerator))
                                            {
                                                // The target is searched among the items of the
                                                // innermost expander's rows presenter, which is
                                                // where the computed path places it.
                                                int index = generator.Items.IndexOf(_targetItem);
                                                rowsPesenter.BringIndexIntoViewPublic(index);
                                                if (rowsPesenter.Owner is ExtendedDataGrid)
                                                {
                                                    ExtendedDataGrid dataGrid = (ExtendedDataGrid)rowsPesenter.Owner;
                                                    // Focus moves to the first editable cell only when
                                                    // the grid requested it and currently has focus. The
                                                    // request flag is cleared only if setting focus
                                                    // succeeded, so a failed attempt leaves the request
                                                    // pending.
                                                    if (dataGrid.NeedFocusInFirstCell && dataGrid.IsFocused && dataGrid.SetFocusOnFirstCellEditableFromColumn(dataGrid.GetColumnByDisplayIndex(dataGrid.GetFirstTabColumnIndexFromItem(dataGrid.SelectedItem))))
                                                    {
                                                        dataGrid.NeedFocusInFirstCell = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }), DispatcherPriority.Background);
                            }
                        }
                    }

                    // Outside a scroll request the walk is finished. Clearing the current group
                    // here also drops the StatusChanged subscription.
                    if (!_inScrollIntoViewRequest)
                    {
                        CurrentCollectionViewGroup = null;
                    }
                }
                else
                {
                    // A popped group is opened before the next node is looked up. First, at
                    // Background priority, its expander is expanded. Then, at Loaded priority, the
                    // rows presenter inside the expander supplies the generator for the next
                    // level.
                    if (CurrentCollectionViewGroup != null)
                    {
                        _openExpanderLauncherOperation = Dispatcher.CurrentDispatcher.BeginInvoke((Action)(() =>
                        {
                            var groupExpander = CurrentExpander;

                            if (groupExpander != null)
                            {
                                groupExpander.BringIntoView();
                                groupExpander.IsExpanded = true;
                                _isExpanderOpening = true;

                                _findContainerLauncherOperation = Dispatcher.CurrentDispatcher.BeginInvoke((Action)(() =>
                                {
                                    _isExpanderOpening = false;
                                    var rowsPesenter = groupExpander.FindVisualChild<DataGridRowsPresenter>();
                                    if (rowsPesenter != default(DataGridRowsPresenter))
                                    {
                                        CurrentGenerator = rowsPesenter.ItemContainerGenerator as ItemContainerGenerator;
                                        // Clearing the current group sends the recursive call into
                                        // the peek branch below, which now resolves the next node
                                        // through the inner generator.
                                        CurrentCollectionViewGroup = null;
                                        GetContainer();
                                    }
                                }), DispatcherPriority.Loaded);
                            }
                        }), DispatcherPriority.Background);
                        return;
                    }

                    // The node is peeked, not popped. It stays on the stack until its container
                    // exists and has been made visible, so a retry after scrolling or after a
                    // StatusChanged notification looks for the same node.
                    CollectionViewGroup node = _path.Peek();
                    GroupItem groupItem = ConvertToGroup(node);

                    // No container means the group item has not been generated yet. The current
                    // generator is watched for StatusChanged, and the owner's scroll callback is
                    // asked to bring the node into view; either route re-enters GetContainer.
                    if (groupItem == null)
                    {
                        if (this.CurrentObservatedGenerator == null)
                        {
                            this.CurrentObservatedGenerator = CurrentGenerator;
                        }
                        _scrollLauncherOperation = _dataGridOwner.Dispatcher.BeginInvoke((Action<object>)ScrollIntoViewRequest, DispatcherPriority.Background, node);
                    }
                    else
                    {
                        DataGridRowsPresenter rowsPesenter = _dataGridOwner.FindVisualChild<DataGridRowsPresenter>();

                        if (rowsPesenter != null)
                        {
                            if (!UIHelper.IsUserVisible(groupItem, rowsPesenter))
                            {
                                // Only a group item that is not yet visible to the user is
                                // scrolled, using a rectangle the size of the presenter's
                                // viewport.
                                rowsPesenter.MakeVisible(groupItem, new Rect(new Size(rowsPesenter.ViewportWidth, rowsPesenter.ViewportHeight)));
                            }

                            // The flag blocks re-entry until the queued step has popped the node,
                            // which gives the scroll a layout pass first.
                            _isMakingVisible = true;

                            _nextNodeLauncherOperation = Dispatcher.CurrentDispatcher.BeginInvoke((Action)(() =>
                            {
                                _isMakingVisible = false;
                                // Popping makes the node the current group, so the recursive call
                                // takes the expander-opening branch above.
                                CurrentCollectionViewGroup = _path.Pop();
                                GetContainer();
                            }), DispatcherPriority.Background);
                        }
                    }
                }
            }

            private System.Windows.Controls.Expander CurrentExpander
            {
                get
                {
                    return FindGroupExpander(CurrentCollectionViewGroup);
                }
            }

            /// <summary>
            /// Returns null when the group has no GroupItem container in the current generator, or
            /// when GroupItemHelper finds no expander in it.
            /// </summary>
            private System.Windows.Controls.Expander FindGroupExpander(CollectionViewGroup collectionViewGroup)
            {
                Expander groupExpander = null;
                var groupItem = this.ConvertToGroup(collectionViewGroup);
                if (groupItem != default(GroupItem))
                {
                    groupExpander = GroupItemHelper.GetExpander(groupItem);
                }
                return groupExpander;
            }

            /// <summary>
            /// Resolves only against CurrentGenerator, so it finds groups of the level currently
            /// being walked; a group of any other level yields null.
            /// </summary>
            private GroupItem ConvertToGroup(CollectionViewGroup collectionViewGroup)
            {
                return CurrentGenerator.ContainerFromItem(collectionViewGroup) as GroupItem;
            }

            /// <summary>
            /// The flag is set before the callback runs and is cleared in finally even if the
            /// callback throws. While it is set, GetContainer calls, including the one made here
            /// after a true result, are deferred to Loaded priority unless a deferred call is
            /// already queued.
            /// </summary>
            private void ScrollIntoViewRequest(object node)
            {
                _inScrollIntoViewRequest = true;
                try
                {
                    // The field is cleared because this operation is now running, so a later Reset
                    // no longer refers to it.
                    _scrollLauncherOperation = null;
                    if (_scrollIntoViewCallBack(_dataGridOwner, this.CurrentGenerator, node))
                    {
                        GetContainer();
                    }
                }
                finally
                {
                    _inScrollIntoViewRequest = false;
                }
            }

            /// <summary>
            /// Generation progress restarts the walk only when the grid is grouped. The guards at
            /// the top of GetContainer filter out calls that arrive while a step is pending.
            /// </summary>
            private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
            {
                if (this._dataGridOwner.Items.GroupDescriptions.Any())
                {
                    this.GetContainer();
                }
            }

            /// <summary>
            /// Only one generator is subscribed through this property at a time. Assigning a new
            /// value unsubscribes the old one first, and assigning the same instance does nothing,
            /// so this property never adds the handler twice.
            /// </summary>
            private ItemContainerGenerator CurrentObservatedGenerator
            {
                get
                {
                    return _currentObservatedGenerator;
                }
                set
                {
                    if (_currentObservatedGenerator != value)
                    {
                        if (_currentObservatedGenerator != null)
                        {
                            _currentObservatedGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;
                        }
                        _currentObservatedGenerator = value;
                        if (_currentObservatedGenerator != null)
                        {
                            _currentObservatedGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
                        }
                    }
                }
            }

            #endregion Private

            private ItemContainerGenerator _currentObservatedGenerator;
            /// <summary>
            /// Receives the grid, the generator of the level being walked and the group to reach.
            /// Returning true resumes the walk immediately; returning false leaves the resume to
            /// StatusChanged.
            /// </summary>
            internal delegate bool ScrollIntoViewCallback(FrameworkElement root, ItemContainerGenerator parentGenerator, object item);
        }
    }
}
