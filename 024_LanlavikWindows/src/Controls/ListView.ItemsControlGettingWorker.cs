/*
 * Walks a queue of items, ordered from the root, down through nested ItemsControls, getting each
 * item's container and stepping into it. This has to be asynchronous because virtualized
 * containers may not exist yet. Setting Path resets the state and starts the walk. GetContainer
 * either descends at once or watches the current generator's StatusChanged and posts a background
 * ScrollIntoViewRequest, whose callback can scroll the item into view so its container gets
 * generated. When the queue is empty, the bring-into-view callback receives the last container.
 * ParentChild builds such a queue from a chain of parent links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Lanlavik.Windows.Controls
{
    internal class ItemsControlGettingWorker
    {
        #region Fields

        /// <summary>
        /// The pending dispatcher operations, null when none is queued; changing Path aborts both.
        /// </summary>
        private DispatcherOperation _scrollLauncherOperation;
        private DispatcherOperation _getContainerLauncherOperation;

        private readonly BringIntoViewCallback _bringIntoViewCallback;
        private readonly ScrollIntoViewCallback _scrollIntoViewCallBack;

        /// <summary>
        /// The root control; CurrentItemsControl falls back to it whenever no nested container is
        /// current.
        /// </summary>
        private readonly ItemsControl _owner;

        private Queue<object> _path;
        private ItemsControl _currentItemContainer;

        /// <summary>
        /// True only while the scroll callback runs. Any GetContainer call made meanwhile, for
        /// example from a generator status change, is deferred to Loaded priority instead of
        /// recursing inside the scroll.
        /// </summary>
        private bool _inScrollIntoViewRequest;

        #endregion

        internal ItemsControlGettingWorker(ItemsControl owner, ScrollIntoViewCallback scrollIntoViewCallBack, BringIntoViewCallback bringIntoViewCallback)
        {
            _owner = owner;
            _scrollIntoViewCallBack = scrollIntoViewCallBack;
            _bringIntoViewCallback = bringIntoViewCallback;
        }

        #region Properties

        internal Queue<object> Path
        {
            get { return _path; }
            // Assigning the same queue again does nothing. A new queue clears the current level,
            // aborts pending work and starts the walk; null just stops it.
            set
            {
                if (value != _path)
                {
                    CurrentItemsControl = null;
                    // At the root the line above changes nothing, so the owner's generator is
                    // detached here.
                    CurrentObservatedGenerator = null;

                    StopAllLaunchers();
                    
                    this._path = value;
                    
                    if (this._path != null)
                    {
                        GetContainer();
                    }
                }
            }
        }

        internal ItemsControl CurrentItemsControl
        {
            get { return _currentItemContainer ?? _owner; }
            // Switching levels detaches the previous generator, so status changes from a level
            // already left can no longer trigger retries.
            set
            {
                if (_currentItemContainer != value)
                {

                    CurrentObservatedGenerator = null;

                    _currentItemContainer = value;
                }
            }
        }

        #region debug

        internal static bool IsDebugMode { get; set; }

        #endregion

        #endregion
        #region Methods

        #region main calls

        private void StopAllLaunchers()
        {
            StopLauncher(ref _getContainerLauncherOperation);
            StopLauncher(ref _scrollLauncherOperation);
        }

        /// <summary>
        /// Abort drops the queued operation, and the ref parameter lets the caller's field be
        /// cleared too.
        /// </summary>
        private static void StopLauncher(ref DispatcherOperation op)
        {
            if (op != null)
            {
                op.Abort();
                op = null;
            }
        }

        private void GetContainer()
        {
            // At most one deferred retry is queued during a scroll request. The queued lambda
            // clears the field before retrying, so the next request can queue again.
            if (_inScrollIntoViewRequest && _getContainerLauncherOperation == null)
            {
                //scroll is waiting for container to be generated
                _getContainerLauncherOperation = _owner.Dispatcher.BeginInvoke((Action<ItemsControlGettingWorker>) (worker =>
                    {
                        worker._getContainerLauncherOperation = null;
                        worker.GetContainer();
                    }), DispatcherPriority.Loaded, this);
            }
            else
            {
                // Don't wait for rendering anymore
                if (_scrollLauncherOperation != null && _scrollLauncherOperation.Status == DispatcherOperationStatus.Pending)
                {
                    _scrollLauncherOperation.Abort();
                }
                _scrollLauncherOperation = null;


                // The callback gets the field, not the property, so a path that is empty from the
                // start passes null rather than the owner. The walk returns to the root unless a
                // scroll request is in progress.
                if (_path.Count == 0)
                {
                    _bringIntoViewCallback(_currentItemContainer);
                    if (!_inScrollIntoViewRequest)
                    {
                        CurrentItemsControl = null;
                    }
                }
                else
                {
                    // Controls that load sub-items asynchronously are asked to start loading
                    // before their container is looked up.
                    var asyncLoad = CurrentItemsControl as IItemContainerSubItemsLoadable;
                    if (asyncLoad != null)
                    {
                        asyncLoad.AsyncLoadSubItems(true);
                    }
                    // First only peeks; the item is dequeued after its container is found, so a
                    // failed lookup retries with the same item.
                    object item = _path.First();
                    
                    // Convert to HeaderedItemsControl
                    var itemContainerHeadered = CurrentItemsControl.ItemContainerGenerator.ContainerFromItem(item) as HeaderedItemsControl;
                    if (itemContainerHeadered == null)
                    {
                        // Subscribes once per level, so each status change of this generator
                        // retries the lookup.
                        if (CurrentObservatedGenerator == null)
                        {
                            CurrentObservatedGenerator = CurrentItemsControl.ItemContainerGenerator;
                        }

                        // Background priority runs the request after pending layout work; the
                        // operation is kept so it can be aborted later.
                        _scrollLauncherOperation = _owner.Dispatcher.BeginInvoke((Action<object>)ScrollIntoViewRequest, DispatcherPriority.Background, item);
                    }
                    else
                    {
                        // Descends one level and repeats with the next item, so a path of three
                        // found items finishes in three nested calls.
                        CurrentItemsControl = itemContainerHeadered;
                        _path.Dequeue();
                        GetContainer();
                    }
                }
            }
        }

        /// <summary>
        /// Clears its own operation field first. If the callback returns true, the retry runs, but
        /// because the flag is set it is deferred; finally clears the flag even when the callback
        /// throws.
        /// </summary>
        private void ScrollIntoViewRequest(object node)
        {
            this._inScrollIntoViewRequest = true;

            try
            {
                _scrollLauncherOperation = null;

                if (_scrollIntoViewCallBack(CurrentItemsControl, node))
                    GetContainer();

            }
            finally
            {
                this._inScrollIntoViewRequest = false;
            }
        }

        private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            GetContainer();
        }

        #endregion

        #region delegates

        /// <summary>
        /// Receives the final container, or null when the path started empty.
        /// </summary>
        internal delegate void BringIntoViewCallback(FrameworkElement item);
        /// <summary>
        /// Returning true asks the worker to retry the container lookup.
        /// </summary>
        internal delegate bool ScrollIntoViewCallback(ItemsControl parentItem, object item);

        #endregion

        #region Observated Generator

        private ItemContainerGenerator _currentObservatedGenerator;

        private ItemContainerGenerator CurrentObservatedGenerator
        {
            get { return _currentObservatedGenerator; }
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

        #endregion

        #endregion
    }

    /// <summary>
    /// One link in a chain from an item up to the root, where the root's Parent is null.
    /// </summary>
    internal class ParentChild
    {
        #region Properties

        public ParentChild Parent { get; set; }
        public object Child { get; set; }
        #endregion

        /// <summary>
        /// Recursion builds the queue root first. For A with no parent, B under A and C under B,
        /// C.GetPath() yields A, B, C. Each call creates a new queue.
        /// </summary>
        public Queue<object> GetPath()
        {
            var rtn = Parent == null ? new Queue<object>() : Parent.GetPath();

            rtn.Enqueue(Child);

            return rtn;
        }
    }
}
