/*
 * Moves keyboard focus for the WPF application. It focuses a target at once, or defers the focus
 * to the dispatcher at Loaded priority when a FrameworkElement is not yet loaded or visible, and
 * it can select a DataGrid cell and open it for editing. SaveFocus walks from the FocusedElement
 * attached value up the visual tree and asks a per-type FocusManagerBehavior for a context at each
 * level; RestoreFocus later replays that collection once on the dispatcher. The shared
 * _cancelRestore flag links the two: an explicit SetFocus or SetFocusOnCell after a save makes a
 * pending restore do nothing, and the next SaveFocus re-enables it. A weak-keyed table separately
 * remembers one focused descendant per root. The file also defines the AfterTabFocusChanging
 * routed event and the source and target descriptions that a handler uses to redirect Tab focus.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Controls.Primitives;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows
{
    public class UIFocusManager : DependencyObject
    {
        /// <summary>
        /// SetFocus and SetFocusOnCell set this flag, and SaveFocus or the CancelRestore setter
        /// clears it. A queued RestoreFocus reads it only when it runs, so a focus change made
        /// after the restore was queued wins.
        /// </summary>
        private static bool _cancelRestore = false;
        /// <summary>
        /// Created once in the static constructor and shared by the immediate and the deferred
        /// paths of SetFocus, so both use the same behavior lookup.
        /// </summary>
        private static readonly Action<IInputElement> FocusAction;

        /// <summary>
        /// Holds the queued restore operation; RestoreFocus uses a non-null value to drop
        /// overlapping requests, and the operation resets it itself.
        /// </summary>
        private static DispatcherOperation _restoringOperation;

        /// <summary>
        /// Keys and values are weak so that a closed root or a discarded element can still be
        /// collected. WeakReference&lt;T&gt; has no value equality, so lookups scan the keys and
        /// compare their targets by reference instead of hashing.
        /// </summary>
        private static IDictionary<WeakReference<DependencyObject>, WeakReference<IInputElement>> _focusedElements;

        /// <summary>
        /// Init _focusedElements
        /// </summary>
        static UIFocusManager()
        {
            // A behavior registered for the element's type decides how that kind of control takes
            // focus; without one the element's own Focus is used. A null target does nothing.
            FocusAction = (t) =>
                              {
                                  if (t != null)
                                  {
                                      var behavior = FocusManagerBehaviorFactory.GetBehavior(t.GetType());
                                      if (behavior != null)
                                      {
                                          behavior.Focus((DependencyObject)t);
                                      }
                                      else
                                      {
                                          t.Focus();
                                      }
                                  }
                              };

            _focusedElements = new Dictionary<WeakReference<DependencyObject>, WeakReference<IInputElement>>();

            RestoreContextProperty = DependencyProperty.RegisterAttached(
                "RestoreContext",
                typeof(FocusManagerContextCollection),
                typeof(UIFocusManager),
                new UIPropertyMetadata(null));
            FocusedElementProperty = DependencyProperty.RegisterAttached(
                "FocusedElement",
                typeof(DependencyObject),
                typeof(UIFocusManager),
                new UIPropertyMetadata(null));

            // Routed event to signal when an application should change the current focus when a user press TAB
            AfterTabFocusChangingEvent = EventManager.RegisterRoutedEvent(
                "AfterTabFocusChanging", RoutingStrategy.Bubble, typeof(AfterTabFocusChangingEventHandler), typeof(UIFocusManager));

            // These registrations give GetBehavior the behaviors it consults for focusing, saving
            // and restoring; how it picks one for a given type is up to the factory.
            FocusManagerBehaviorFactory.RegisterControlBehavior(new FrameworkElementFocusManagerBehavior());
            FocusManagerBehaviorFactory.RegisterControlBehavior(new ExtendedDataGridIsSelectedCheckBoxFocusManagerBehavior());
            FocusManagerBehaviorFactory.RegisterControlBehavior(new DataGridCellFocusManagerBehavior());
            FocusManagerBehaviorFactory.RegisterControlBehavior(new DatePickerFocusManagerBehavior());
        }

        /// <summary>
        /// Lets other classes in the assembly read or set the shared cancel flag directly.
        /// </summary>
        internal static bool CancelRestore
        {
            get { return _cancelRestore; }
            set { _cancelRestore = value; }
        }

        public static void SetFocus(IInputElement target)
        {
            // Marks any queued restore as out of date before focus moves.
            _cancelRestore = true;
            var frameworkInputElement = target as FrameworkElement;
            // Targets that are not FrameworkElements are focused at once. A FrameworkElement that
            // is unloaded or hidden cannot take focus yet, so the call is queued on its own
            // dispatcher at Loaded priority, after loading and layout.
            if (frameworkInputElement == null || (frameworkInputElement.IsLoaded && frameworkInputElement.IsVisible))
            {
                FocusAction(target);
            }
            else
            {
                if (frameworkInputElement != null) frameworkInputElement.Dispatcher.BeginInvoke((Action<IInputElement>)(FocusAction), DispatcherPriority.Loaded, new object[] { target });
            }
        }

        public static void SetFocusOnIInputElementByName(FrameworkElement root, string childName)
        {
            if (root == null)
            {
                throw new ArgumentNullException("root");
            }

            // FindName searches the name scope of root. A missing name, or a match that is not an
            // IInputElement, is silently ignored.
            var child = root.FindName(childName) as IInputElement;

            if (child != null)
            {
                SetFocus(child);
            }
        }

        public static void SetFocusOnCell(Microsoft.Windows.Controls.DataGrid target, int rowIndex, int columnIndex)
        {
            // rowIndex indexes Items in the order of the current view, while columnIndex is a
            // display index. For example, after the third column has been dragged to the first
            // position, columnIndex 0 selects it.
            object item = target.Items.GetItemAt(rowIndex);
            SetFocusOnCell(target, item, target.ColumnFromDisplayIndex(columnIndex));
        }

        public static void SetFocusOnCell(Microsoft.Windows.Controls.DataGrid target, object dataItem, int columnIndex)
        {
            SetFocusOnCell(target, dataItem, target.ColumnFromDisplayIndex(columnIndex));
        }

        public static void SetFocusOnCell(Microsoft.Windows.Controls.DataGrid target, int rowIndex, Microsoft.Windows.Controls.DataGridColumn column)
        {
            object item = target.Items.GetItemAt(rowIndex);
            SetFocusOnCell(target, item, column);
        }

        public static void SetFocusOnCell(Microsoft.Windows.Controls.DataGrid target, object dataItem, Microsoft.Windows.Controls.DataGridColumn column)
        {
            _cancelRestore = true;
            // The cells of an unloaded or hidden grid do not exist yet, so the lookup itself is
            // deferred to Loaded priority on the current thread's dispatcher.
            if (target.IsLoaded && target.IsVisible)
            {
                Microsoft.Windows.Controls.DataGridCell cell = TryFindCell(target, dataItem, column);
                SetFocusOnCellInternal(cell);
            }
            else
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(
                    (Action)
                    (() =>
                     {
                         Microsoft.Windows.Controls.DataGridCell cell = TryFindCell(target, dataItem, column);
                         SetFocusOnCellInternal(cell);
                     }),
                    DispatcherPriority.Loaded);
            }
        }

        /// <summary>
        /// The first lookup can fail when the row or cell has not been generated. In that case the
        /// item is scrolled into view and looked up once more, and the result can still be null. A
        /// null item throws, and on the deferred path the exception comes from the dispatcher
        /// callback.
        /// </summary>
        private static Microsoft.Windows.Controls.DataGridCell TryFindCell(Microsoft.Windows.Controls.DataGrid target, object targetItem, Microsoft.Windows.Controls.DataGridColumn targetColumn)
        {
            if (targetItem == null)
            {
                throw new ArgumentNullException("targetItem");
            }

            Microsoft.Windows.Controls.DataGridCell cell = target.TryFindCell(targetItem, targetColumn);
            if (cell == null)
            {
                target.ScrollIntoView(targetItem, targetColumn);
                cell = target.TryFindCell(targetItem, targetColumn);
            }

            return cell;
        }

        internal static void SetFocusOnCellInternal(Microsoft.Windows.Controls.DataGridCell cell)
        {
            if (cell != null)
            {
                ((System.Windows.Controls.Primitives.Selector)cell.Column.DataGridOwner).SelectedItem = cell.RowDataItem;

                // Opening edit mode first creates the EditingElement that receives focus below.
                if (!cell.IsEditing)
                {
                    cell.BeginEdit(new RoutedEventArgs());
                }

                // When focus is already inside the cell it is not moved, so focus within the
                // editor stays put. A non-focusable editor leaves focus on the cell itself.
                if (!cell.IsKeyboardFocusWithin)
                {
                    if (cell.EditingElement.Focusable)
                    {
                        cell.EditingElement.Focus();
                    }
                    else
                    {
                        cell.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Using a <see cref="FocusManagerContextCollection"/>, sets focus on the last valid <see cref="UIElement"/>
        /// </summary>
        /// <param name="restoreList"></param>
        public static void RestoreFocus(FocusManagerContextCollection restoreList, DependencyObject root)
        {
            // Only one restore can be queued; further calls made before it runs are dropped
            // together with their restoreList.
            if (_restoringOperation != null)
            {
                return;
            }

            // The list is read at Loaded priority, once pending loading has run, and the cancel
            // flag is checked at that moment rather than when the restore is queued.
            _restoringOperation = Dispatcher.CurrentDispatcher.BeginInvoke(
                new Action(() =>
                {
                    if (_cancelRestore)
                    {
                        _restoringOperation = null;
                        return;
                    }
                    try
                    {
                        //on place le focus sur le premier controle trouvé le plus bas
                        int i = 0;
                        FrameworkElement frameworkelement = null;
                        // The list comes from SaveFocus: index 0 is the deepest element and higher
                        // indices are its ancestors. The scan stops at the first loaded, focusable
                        // FrameworkElement. If no entry qualifies, nothing is
                        // restored.
                        while ((frameworkelement == null || !frameworkelement.IsLoaded || !frameworkelement.Focusable) && i < restoreList.Count)
                        {
                            FocusManagerContext currentFocusedManagerContext = restoreList[i];
                            frameworkelement = currentFocusedManagerContext.Element as FrameworkElement;
                            i++;
                        }
                        if (frameworkelement == null || !frameworkelement.IsLoaded || !frameworkelement.Focusable)
                        {
                            return;
                        }
                        // The scan leaves i one past the qualifying entry, so stepping back makes
                        // i its index. Example: entries 0 and 1 fail and entry 2 qualifies, so the
                        // loop ends with i = 3 and i becomes 2.
                        i--;

                        bool isElementFocused = false;
                        UIElement focusedElement;
                        // Walks from the qualifying entry down toward index 0, the deeper
                        // elements, and lets each level's behavior restore its own context. It
                        // stops at the first level that already holds keyboard focus or whose
                        // RestoreContext reports success. Example: a TextBox at 0 is unloaded and
                        // its panel at 1 qualifies, so the panel is tried first and then the
                        // TextBox.
                        for (; !isElementFocused && i >= 0; i--)
                        {
                            FocusManagerContext currentFocusedManagerContext = restoreList[i];
                            if (currentFocusedManagerContext.Element != null)
                            {
                                Type type = currentFocusedManagerContext.Element.GetType();
                                FocusManagerBehavior behaviour = FocusManagerBehaviorFactory.GetBehavior(type);
                                var frameworkelement2 = currentFocusedManagerContext.Element as FrameworkElement;
                                if (frameworkelement2 != null && frameworkelement2.IsKeyboardFocusWithin)
                                {
                                    isElementFocused = true;
                                }
                                else
                                    isElementFocused = behaviour.RestoreContext(currentFocusedManagerContext, out focusedElement);
                            }
                        }
                    }
                    finally
                    {
                        // Clearing the operation in finally also covers the early return above and
                        // any exception, so later RestoreFocus calls can queue again.
                        _restoringOperation = null;
                    }
                }),
                DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Restore focus on this element's last focused "element" descendant.
        /// </summary>
        public static void RestoreFocusedElement(DependencyObject root)
        {
            if (root == null)
            {
                throw new ArgumentNullException("root");
            }

            // Keys whose root has been collected are gathered and removed after the loop, because
            // the dictionary cannot change while its Keys are enumerated.
            ICollection<WeakReference<DependencyObject>> toClear = new List<WeakReference<DependencyObject>>();
            DependencyObject d;
            WeakReference<IInputElement> w;
            IInputElement e;
            foreach (WeakReference<DependencyObject> k in _focusedElements.Keys)
            {
                // The scan stops at the first live saved element for root, so dead keys after that
                // point stay until a later call. A key whose value or element is gone is skipped.
                if (k.TryGetTarget(out d) && ReferenceEquals(d, root))
                {
                    if (!_focusedElements.TryGetValue(k, out w))
                    {
                        continue;
                    }

                    if (!w.TryGetTarget(out e))
                    {
                        continue;
                    }

                    // Goes through SetFocus, so this also cancels a pending restore and defers the
                    // focus if the element is not loaded yet.
                    SetFocus(e);

                    break;
                }
                else if (d == null)
                {
                    toClear.Add(k);
                }
            }

            foreach (WeakReference<DependencyObject> key in toClear)
            {
                _focusedElements.Remove(key);
            }
        }

        /// <summary>
        /// Save <paramref name="focusedElement"/> as focused "element" descendant of <paramref name="root"/>.
        /// </summary>
        public static void SaveAsFocusedElement(DependencyObject root, IInputElement focusedElement)
        {
            if (root == null)
            {
                throw new ArgumentNullException("root");
            }

            if (focusedElement == null)
            {
                throw new ArgumentNullException("focusedElement");
            }

            DependencyObject d;
            WeakReference<IInputElement> w = null;
            // Every live key whose target is root has its value retargeted in place rather than
            // replaced.
            foreach (WeakReference<DependencyObject> k in _focusedElements.Keys)
            {
                if (k.TryGetTarget(out d) && ReferenceEquals(d, root))
                {
                    w = _focusedElements[k];

                    if (w != null)
                        w.SetTarget(focusedElement);
                    else
                    {
                        w = new WeakReference<IInputElement>(focusedElement);
                        _focusedElements[k] = w;
                    }
                }
            }

            // w stays null only when no key refers to root, and only then is a new pair added.
            // Example: the first save for a window adds an entry, and a second save for that
            // window only changes the target. Dead keys are not pruned here.
            if (w == null)
            {
                _focusedElements.Add(new WeakReference<DependencyObject>(root),
                    new WeakReference<IInputElement>(focusedElement));
            }
        }

        /// <summary>
        /// Save the last focused "element" of the tree as well as it's "element" ancestors.
        /// </summary>
        public static FocusManagerContextCollection SaveFocus(DependencyObject root)
        {
            // Re-enables restoring, so the restore built from this snapshot runs unless a later
            // SetFocus intervenes.
            _cancelRestore = false;
            var tempList = new FocusManagerContextCollection();

            // The walk starts from the element stored in the FocusedElement attached property of
            // root, not from the current keyboard focus.
            var focusedElem = root.GetValue(FocusedElementProperty) as DependencyObject;

            while (focusedElem != root && focusedElem != null)
            {
                // Content elements are not part of the visual tree, so they are first mapped to
                // their component without adding a context, and that component is handled on the
                // next pass. A null result ends the walk.
                var contentElement = focusedElem as FrameworkContentElement;
                if (contentElement != null)
                {
                    var element = contentElement.GetRealComponent();
                    focusedElem = element;
                }
                else
                {
                    // Each visual ancestor that has a registered behavior adds one context,
                    // deepest first. The walk stops before root, which is excluded, or at the top
                    // of the visual tree.
                    var behaviour = FocusManagerBehaviorFactory.GetBehavior(focusedElem.GetType());
                    if (behaviour != null)
                    {
                        tempList.Add(behaviour.GetContext(focusedElem));
                    }
                    focusedElem = VisualTreeHelper.GetParent(focusedElem);
                }
            }

            // An empty snapshot is returned as null, and RestoreFocus reads restoreList.Count, so
            // callers must check for null before passing the result on.
            if (tempList.Count == 0)
            {
                tempList = null;
            }

            return tempList;
        }

        public static FocusManagerContextCollection GetRestoreContext(DependencyObject obj)
        {
            return (FocusManagerContextCollection)obj.GetValue(RestoreContextProperty);
        }

        public static void SetRestoreContext(DependencyObject obj, FocusManagerContextCollection value)
        {
            obj.SetValue(RestoreContextProperty, value);
        }

        public static DependencyObject GetFocusedElement(DependencyObject obj)
        {
            return (FrameworkElement)obj.GetValue(FocusedElementProperty);
        }

        public static DependencyObject GetFocusedElementInActiveWindow()
        {
            DependencyObject focusedElement = null;

            // Only windows of the current Application are searched, and the result is null when
            // none of them is active.
            var window = Application.Current.Windows.Cast<Window>().SingleOrDefault(x => x.IsActive);
            if (window != null)
            {
                var scope = FocusManager.GetFocusScope(window);
                focusedElement = FocusManager.GetFocusedElement(scope) as DependencyObject;
                // The focused element is mapped through GetRealComponent, in the same way
                // SaveFocus maps content elements.
                focusedElement = (focusedElement as IFrameworkInputElement).GetRealComponent();
            }
            return focusedElement;
        }

        public static void SetFocusedElement(DependencyObject obj, DependencyObject value)
        {
            obj.SetValue(FocusedElementProperty, value);
        }

        /// <summary>
        /// Event for the OnKeyDown overriding Method which raises
        /// the <see cref="AfterTabFocusChangingEvent"/> Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public static void RaiseAfterTabFocusChangingEvent(Control sender, FocusChangingEventArgs e)
        {
            // FocusChangingEventArgs is bound to AfterTabFocusChangingEvent, so raising it here
            // bubbles the event up from sender.
            sender.RaiseEvent(e);
        }

        /// <summary>
        /// Attach a <see cref="AfterTabFocusChangingEvent"/> handler on a <see cref="UIElement"/>
        /// </summary>
        /// <param name="d"></param>
        /// <param name="handler"></param>
        public static void AddAfterTabFocusChangingHandler(DependencyObject d, AfterTabFocusChangingEventHandler handler)
        {
            // Targets that are not UIElements are silently ignored, for adding as well as
            // removing.
            var u = d as UIElement;
            if (u != null)
            {
                u.AddHandler(AfterTabFocusChangingEvent, handler);
            }
        }

        /// <summary>
        /// Detach a <see cref="AfterTabFocusChangingEvent"/> handler on a <see cref="UIElement"/>
        /// </summary>
        /// <param name="d"></param>
        /// <param name="handler"></param>
        public static void RemoveAfterTabFocusChangingHandler(DependencyObject d, AfterTabFocusChangingEventHandler handler)
        {
            var u = d as UIElement;
            if (u != null)
            {
                u.RemoveHandler(AfterTabFocusChangingEvent, handler);
            }
        }

        #region DependencyProperty

        public static readonly DependencyProperty RestoreContextProperty;
        /// <summary>
        /// This is where SaveFocus starts its walk; it is set through SetFocusedElement.
        /// </summary>
        public static readonly DependencyProperty FocusedElementProperty;

        #endregion

        #region RoutedEvents

        public static readonly RoutedEvent AfterTabFocusChangingEvent;

        #endregion
    }

    /// <summary>
    /// Cancelable event relative to the shift of focus by the TAB key between two controls
    /// </summary>
    public class FocusChangingEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// The routed event is fixed here, so these arguments always travel as
        /// AfterTabFocusChanging.
        /// </summary>
        public FocusChangingEventArgs() : base(UIFocusManager.AfterTabFocusChangingEvent) { }

        /// <summary>
        /// Gets or sets a boolean indicating whether the shift key is pressed
        /// </summary>
        public bool IsShiftKeyPressed { get; set; }

        /// <summary>
        /// Gets or sets a boolean indicating whether the focus change is cancelled
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Gets or sets a description of the control source
        /// </summary>
        public SourceControlDescription SourceControlDescription { get; set; }

        /// <summary>
        /// Gets or sets a description of the control target
        /// </summary>
        public TargetControlDescription TargetControlDescription { get; set; }
    }

    /// <summary>
    /// Description of the source control
    /// </summary>
    public class SourceControlDescription
    {
        /// <summary>
        /// Gets or sets the control
        /// </summary>
        public FrameworkElement Control { get; set; }

        /// <summary>
        /// Gets or sets the control's context (datacontext, ...)
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Gets or sets the property path
        /// </summary>
        public string Property { get; set; }
    }

    /// <summary>
    /// Description of the target control
    /// </summary>
    public class TargetControlDescription
    {
        /// <summary>
        /// Gets or sets the control
        /// </summary>
        public FrameworkElement Control { get; set; }

        /// <summary>
        /// Sets the focus on the control
        /// </summary>
        /// <param name="source"></param>
        public virtual void SetFocus(SourceControlDescription source)
        {
            // Going through UIFocusManager.SetFocus defers focus for an unloaded control and
            // cancels a pending restore.
            UIFocusManager.SetFocus(Control);
        }
    }

    /// <summary>
    /// Description of the target control
    /// </summary>
    public class TargetDatagridDescription : TargetControlDescription
    {
        /// <summary>
        /// Gets or sets the control's context (datacontext, ...)
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Gets or sets the name of the column
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// Sets the focus on the datagrid
        /// </summary>
        /// <param name="source"></param>
        public override void SetFocus(SourceControlDescription source)
        {
            var datagrid = Control as ExtendedDataGrid;
            // Without an ExtendedDataGrid, a row context and a column name, this override does
            // nothing.
            if (datagrid != null &&
                Context != null &&
                !string.IsNullOrEmpty(ColumnName))
            {
                // The grid's current item moves only when the target row object differs from the
                // source's, compared by reference.
                if (source.Context != Context)
                {
                    datagrid.Items.MoveCurrentTo(Context);
                }
                Microsoft.Windows.Controls.DataGridColumn column = datagrid.GetColumnByName(ColumnName);
                Microsoft.Windows.Controls.DataGridCell targetCell = datagrid.TryFindCellInternal(Context, column);
                if (targetCell != null)
                {
                    bool isEditing = targetCell.IsEditing;
                    if (!isEditing)
                    {
                        targetCell.BeginEdit(new RoutedEventArgs());
                    }
                    // For a lookup column, focus stays where BeginEdit left it when the cell was
                    // already editing, or when Shift is held with Tab down. Any other column, or a
                    // lookup column reached by plain Tab into a new edit, gets focus on its
                    // editing element. Masking Modifiers with Shift and comparing the result to
                    // Shift tests only the Shift key.
                    if (!(column is ExtendedDataGridLookupColumn && (isEditing || (ModifierKeys.Shift.Equals(Keyboard.Modifiers & ModifierKeys.Shift) && Keyboard.IsKeyDown(Key.Tab)))))
                    {
                        UIFocusManager.SetFocus(targetCell.EditingElement);
                    }
                }
                else
                {
                    // When the cell has not been generated yet, the lookup and edit steps are
                    // retried once at Loaded priority, reading the keyboard state at that time. If
                    // the cell is still missing, nothing happens.
                    Dispatcher d = Dispatcher.CurrentDispatcher;
                    d.BeginInvoke(
                        (Action)
                        (() =>
                         {
                             targetCell = datagrid.TryFindCellInternal(Context, column);
                             if (targetCell != null)
                             {
                                 bool isEditing = targetCell.IsEditing;
                                 if (!isEditing)
                                 {
                                     targetCell.BeginEdit(new RoutedEventArgs());
                                 }
                                 if (!(column is ExtendedDataGridLookupColumn && (isEditing || (ModifierKeys.Shift.Equals(Keyboard.Modifiers & ModifierKeys.Shift) && Keyboard.IsKeyDown(Key.Tab)))))
                                 {
                                     UIFocusManager.SetFocus(targetCell.EditingElement);
                                 }
                             }
                         }),
                        DispatcherPriority.Loaded);
                }
            }
        }
    }
}
