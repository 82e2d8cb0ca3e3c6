/*
 * Implements the Lookup control's behaviour: metadata overrides, load, unload, visibility and key
 * handlers, attaching the manager and re-raising its events as routed events, and keeping
 * SelectedKey, SelectedKeys, the manager's keys and SelectedText in step. A change to either key
 * property goes through SelectionPropertyOnChanged, which updates the manager and then calls
 * Commit to write both key properties and rebuild the text; _selectionChanging stops those writes
 * from committing again. Focus handlers forward focus to the text box, may open the lookup once,
 * and raise PrepareCommit when focus leaves after the text changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls.Lookups.Internal;
using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents a lookup control
    /// </summary>
    partial class Lookup
    {
        //Pour la fonctionalité AutoOpenWhenGotKeyboardFocus
        private bool _canAutoOpen = true;
        bool _isUpdateSourceEnabled = true;

        /// <summary>
        /// Initializes the static members of the Lookup class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static Lookup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Lookup), new FrameworkPropertyMetadata(typeof(Lookup)));
            // A DataContext change forces the manager to be built or rebuilt, and passes the
            // change to the configurator helper.
            DataContextProperty.OverrideMetadata(typeof(Lookup), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnDataContextChanged)));
            BindingBehavior.RegisterBehavior(new LookupBindingBehavior());
            HeightProperty.OverrideMetadata(typeof(Lookup), new FrameworkPropertyMetadata(ExtendedConst.DefaultHeightLine));
            // Once: Tab stops on the control a single time instead of cycling through its inner
            // parts; OnGotKeyboardFocus then passes focus on to the text box.
            KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof(Lookup), new FrameworkPropertyMetadata(KeyboardNavigationMode.Once));
            // Bridges the shared read-only helper property to IsReadOnly: a change is copied into
            // IsReadOnly, and an unset value is coerced to the current IsReadOnly.
            UIElementUtils.IsReadOnlyHelperProperty.OverrideMetadata(typeof(Lookup),
                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsReadOnlyPropertyChanged), new CoerceValueCallback(OnIsReadOnlyPropertyCoerce)));
            IsTabStopProperty.OverrideMetadata(typeof(Lookup), new FrameworkPropertyMetadata(true, null, new CoerceValueCallback(UIElementUtils.IsTabStopCoerceUsedInOverideMetadata)));
        }

        /// <summary>
        /// Initializes a new instance of the Lookup class.
        /// </summary>
        public Lookup()
        {
            // All handlers are attached before the configurator helper exists; the helper must be
            // created in the constructor because every evaluated property's coerce callback
            // dereferences it.
            this.Loaded += new RoutedEventHandler(Lookup_Loaded);
            this.Unloaded += new RoutedEventHandler(Lookup_Unloaded);
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(Lookup_IsVisibleChanged);
            this.PreviewKeyDown += new KeyEventHandler(Lookup_PreviewKeyDown);
            _configuratorHelper = new InternalLookupValuesConfiguratorHelper(this);
        }

        /// <summary>
        /// Tab and system keystrokes are not recorded, except that Up, Down, PageUp and PageDown
        /// are recorded even when reported as system keystrokes. Example: Alt+Down is stored, Tab
        /// is not.
        /// </summary>
        void Lookup_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (KeyHelper.IsSystemKeyStroke(e) || e.Key == Key.Tab)
            {
                if (e.Key != Key.Up && e.Key != Key.Down && e.Key != Key.PageUp && e.Key != Key.PageDown)
                    return;
            }
            this.LastKey = e.Key;
        }

        /// <summary>
        /// A text refresh deferred while hidden runs now. In InForm display mode the lookup opens
        /// on becoming visible and closes on becoming hidden.
        /// </summary>
        void Lookup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            RefreshSelectedText(true);
            if (this.DisplayMode == LookupDisplayMode.InForm)
            {
                bool isVisible = (bool)e.NewValue;
                if (isVisible)
                    ShowLookupCommand.Execute(this);
                else
                    CloseLookupCommand.Execute(this);
            }
            if (this.IsVisible)
                ShowLookupCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// After an unload the plugins were detached; the flag is false until the first unload,
        /// since OnKindPropertyChanged attaches the plugins before then.
        /// </summary>
        void Lookup_Loaded(object sender, RoutedEventArgs e)
        {
            if (_canReAttachAllPlugin)
                this.AttachPluginForKind(this.Kind);
        }

        /// <summary>
        /// The text box whose events are subscribed, held weakly so this control does not keep a
        /// replaced text box alive.
        /// </summary>
        WeakReference _internalTextBoxWeakRef;

        /// <summary>
        /// Moves the cut, paste and text-changed handlers from the previous text box, if it is
        /// still alive and differs, to the current one; the new box is subscribed only once. The
        /// cast expects an ExtendedTextBox and throws InvalidCastException for another TextBox.
        /// </summary>
        void UpdateInternalTextBoxEvents()
        {
            if (_internalTextBoxWeakRef != null && _internalTextBoxWeakRef.Target != null && _internalTextBoxWeakRef.Target != InternalTextBox)
            {
                ExtendedTextBox oldTextBox = (ExtendedTextBox)_internalTextBoxWeakRef.Target;
                oldTextBox.CutText -= new EventHandler<TextActionEventArgs>(Lookup_CutOrPaste);
                oldTextBox.PasteText -= new EventHandler<TextActionEventArgs>(Lookup_CutOrPaste);
                oldTextBox.TextChanged -= new TextChangedEventHandler(InternalExtendedTextBox_TextChanged);
            }

            if (InternalTextBox != null)
            {
                if (_internalTextBoxWeakRef == null || _internalTextBoxWeakRef.Target != InternalTextBox)
                {
                    _internalTextBoxWeakRef = new WeakReference(InternalTextBox);

                    ExtendedTextBox newInternalTextBox = (ExtendedTextBox)InternalTextBox;
                    newInternalTextBox.CutText += new EventHandler<TextActionEventArgs>(Lookup_CutOrPaste);
                    newInternalTextBox.PasteText += new EventHandler<TextActionEventArgs>(Lookup_CutOrPaste);
                    newInternalTextBox.TextChanged += new TextChangedEventHandler(InternalExtendedTextBox_TextChanged);
                    // A new text box may already hold text, so the clear button visibility is
                    // recomputed.
                    CoerceClearSelectionButtonVisibilty();
                }
            }
        }

        void InternalExtendedTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            CoerceClearSelectionButtonVisibilty();
        }

        void CoerceClearSelectionButtonVisibilty()
        {
            CoerceValue(ClearSelectionButtonVisibilityProperty);
        }

        /// <summary>
        /// Plugins are detached while unloaded and reattached by Lookup_Loaded when the control is
        /// loaded again.
        /// </summary>
        void Lookup_Unloaded(object sender, RoutedEventArgs e)
        {
            this.DetachPluginForKind(this.Kind);
            _canReAttachAllPlugin = true;
        }

        /// <summary>
        /// Removes the plugins of the current Kind and the default plugin.
        /// </summary>
        private void DetachPluginForKind(LookupKindBase kind)
        {
            LookupKindBase obj = this.Kind;
            if (obj != null)
                this.DetachPlugins(obj.Plugins);
            DetachPlugin(DefaultPlugin.Instance);
        }

        /// <summary>
        /// Attaches the kind's plugins and resolves an Auto InputMode, first to the kind's
        /// DefaultInputMode, then to OnlyKnownValue if that is Auto too. Example: InputMode Auto
        /// and kind default Auto give OnlyKnownValue. The default plugin is added whenever no query
        /// plugin is attached, also for a null kind.
        /// </summary>
        private void AttachPluginForKind(LookupKindBase kind)
        {
            LookupKindBase obj = kind;
            if (obj != null)
            {
                this.AttachPlugins(obj.Plugins);
                if (this.InputMode == LookupInputMode.Auto)
                    this.InputMode = obj.DefaultInputMode;
                if (this.InputMode == LookupInputMode.Auto)
                    this.InputMode = LookupInputMode.OnlyKnownValue;
                this.SetDefaultProperties();
            }
            if (this.Plugins.FirstOrDefault(plugin => plugin is QueryPluginOnLookup || plugin is QueryPlugin) == null)
                this.AttachPlugin(DefaultPlugin.Instance);
        }

        /// <summary>
        /// Defaults need a loaded control; otherwise they are applied once on Loaded by a handler
        /// that removes itself and calls back here.
        /// </summary>
        internal void SetDefaultProperties()
        {
            if (this.IsLoaded)
                _configuratorHelper.SetDefaultProperties();
            else
                this.Loaded += new RoutedEventHandler(Lookup_SetDefaultPropertiesOnLoaded);
        }

        void Lookup_SetDefaultPropertiesOnLoaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= new RoutedEventHandler(Lookup_SetDefaultPropertiesOnLoaded);
            SetDefaultProperties();
        }

        /// <summary>
        /// Installs the manager: stores it, links it to this control, subscribes to its events,
        /// re-registers events carried from a previous manager, resolves the selection property,
        /// seeds the manager's keys from SelectedKeys, and finally reconciles the control's keys
        /// with the manager's. A null manager is ignored and leaves the current state unchanged.
        /// </summary>
        private void AttachManager(LookupManagerBase newManager, ILookupEventsManager events, bool isInitialized)
        {
            if (newManager == null)
                return;

            _manager = newManager;
            // Set before the calls below, which read Manager; with isInitialized true those reads
            // return this manager instead of rebuilding.
            _managerInitialized = isInitialized;

            _manager.SetControl(this);
            _manager.Closed += new EventHandler(OnClosed);
            _manager.Closing += new EventHandler<CancelEventArgs>(OnClosing);
            _manager.Commited += new EventHandler(OnCommited);
            _manager.Commiting += new EventHandler<CancelEventArgs>(OnCommiting);
            _manager.Showed += new EventHandler(OnShowed);
            // The manager's own showing handler is subscribed before OnShowing, so with ordinary
            // delegate invocation it runs first and can cancel before OnShowing checks e.Cancel.
            _manager.Showing += new EventHandler<CancelEventArgs>(_manager.OnShowingInternal);
            _manager.Showing += new EventHandler<CancelEventArgs>(OnShowing);

            // Carried events are only re-registered for kinds with a module, under that module's
            // type.
            if (events != null && Kind is ILookupKindWithModule)
                ((ILookupEventsProvider)_manager).RegisterEvents(((ILookupKindWithModule)Kind).ModuleType, events);

            SetManagerSelectionProperty();

            //Attention appel aux setters !!!
            _manager.SelectedKeys = _manager.InitializeSelection(SelectedKeys);

            SynchronizeProperties();
        }

        /// <summary>
        /// Reverses AttachManager: unsubscribes, takes the kind module's events off the manager and
        /// returns them to the caller, clears the manager's keys and control link, and resets the
        /// fields so the next Manager read builds a new one. With no manager, events is null and
        /// nothing else happens.
        /// </summary>
        private void DetachManager(out ILookupEventsManager events)
        {
            events = null;
            if (_manager == null)
                return;

            _manager.Closed -= new EventHandler(OnClosed);
            _manager.Closing -= new EventHandler<CancelEventArgs>(OnClosing);
            _manager.Commited -= new EventHandler(OnCommited);
            _manager.Commiting -= new EventHandler<CancelEventArgs>(OnCommiting);
            _manager.Showed -= new EventHandler(OnShowed);
            _manager.Showing -= new EventHandler<CancelEventArgs>(_manager.OnShowingInternal);
            _manager.Showing -= new EventHandler<CancelEventArgs>(OnShowing);

            if (this.Kind is ILookupKindWithModule)
            {
                events = ((ILookupEventsProvider)_manager).GetEvents(((ILookupKindWithModule)Kind).ModuleType);
                if (events != null)
                    ((ILookupEventsProvider)_manager).UnregisterEvents(((ILookupKindWithModule)Kind).ModuleType);
            }
            else
                events = null;

            _manager.SelectedKeys = null;
            _manager.SetControl(null);
            _manager = null;
            _managerInitialized = false;
        }

        bool _canReAttachAllPlugin = false;

        /// <summary>
        /// Autocompletion is skipped while OnCommited runs unless the manager already has a valid
        /// selection, so the completed text does not overwrite the text just committed.
        /// AutoCompleting is toggled by the callbacks around the text change.
        /// </summary>
        internal void CallAutoCompletedValue(string completedValue, AutoCompletionSelectionMode selectionMode, bool asynchrone)
        {
            if (this.InternalTextBox == null)
                return;

            if (!this._inCommited || this.HasValidSelection)
                QueryHelper.AutoCompletionTextBox(this.InternalTextBox, completedValue, selectionMode, asynchrone,
                                  delegate { AutoCompleting = true; }, delegate { AutoCompleting = false; });
        }

        internal bool HasValidSelection
        {
            get { return Manager.HasValidSelection; }
        }

        /// <summary>
        /// Returns Handled, so a routed handler that marks Closing or Commiting handled cancels the
        /// manager's operation.
        /// </summary>
        private bool RaiseEvent(RoutedEvent routedEvent)
        {
            RoutedEventArgs args = new RoutedEventArgs(routedEvent, this);
            this.RaiseEvent(args);
            return args.Handled;
        }

        /// <summary>
        /// Reading Manager lets the getter, which retries until a module-backed manager is
        /// attached, run again under the new context; fake kinds are skipped as they have no
        /// manager yet.
        /// </summary>
        private static void OnDataContextChanged(DependencyObject component, DependencyPropertyChangedEventArgs e)
        {
            Lookup lookup = (Lookup)component;
            if (!(lookup.Kind is FakeLookupKind))
            {
                // Forces the creation of the manager
                LookupManagerBase manager = lookup.Manager;
            }

            lookup._configuratorHelper.OnDataContextChanged(e);
        }

        void OnClosing(object sender, CancelEventArgs e)
        {
            e.Cancel = RaiseEvent(ClosingEvent);
        }

        /// <summary>
        /// After closing, the text is rebuilt from SelectedKeys only when the selection has no
        /// error-level violations, so text tied to an error stays as typed.
        /// </summary>
        void OnClosed(object sender, EventArgs e)
        {
            RaiseEvent(ClosedEvent);

            if (this.GetViolationsCount(BusinessViolationLevel.Error) == 0)
            {
                var txt = Manager.SelectedKeysToText(this.SelectedKeys);
                if (!string.Equals(this.SelectedText, txt, StringComparison.Ordinal))
                    SetSelectedTextByCode(txt);
            }
        }

        /// <summary>
        /// OR keeps a cancellation set by an earlier handler even when no routed handler marks the
        /// event handled.
        /// </summary>
        void OnCommiting(object sender, CancelEventArgs e)
        {
            e.Cancel |= RaiseEvent(CommitingEvent);
        }

        bool _inCommited = false;

        /// <summary>
        /// Copies the manager's committed keys into the control, raises Commited, then selects all
        /// text unless it is already fully selected. Example: caret at 0 with the whole text
        /// selected is left as is. _inCommited blocks autocompletion and InForm resynchronisation
        /// while this runs.
        /// </summary>
        void OnCommited(object sender, EventArgs e)
        {
            _inCommited = true;
            try
            {
                Commit(Manager.SelectedKeys, null);
                RaiseEvent(CommitedEvent);

                //Reinitalisation de l'affichage de la textBox
                IExtendedTextBoxBase textBox = InternalTextBox as IExtendedTextBoxBase;
                if (textBox != null)
                {
                    if (textBox.CaretIndex != 0 || textBox.SelectionLength != textBox.TextLength)
                        InternalTextBox.SelectAll();
                }
            }
            finally
            {
                _inCommited = false;
            }
        }

        /// <summary>
        /// Synchronises Lookup properties with manager's properties
        /// </summary>
        private void SynchronizeProperties()
        {
            // Reconciles the control with a newly attached manager. SelectedKeys win when set and
            // different by element; otherwise SelectedKey is compared with the manager's first key
            // or DefaultKey. Example: control keys [1, 2] and manager keys [1, 3] commit
            // SelectedKeys; control keys null, SelectedKey 5, empty manager keys and DefaultKey 0
            // commit 5.
            if (Manager == null)
                return;

            bool isCall = true;
            // Only lists of equal length are compared element by element with Equals; a null list
            // or a different count counts as different.
            if (this.Manager.SelectedKeys != null && this.SelectedKeys != null && this.Manager.SelectedKeys.Count == this.SelectedKeys.Count)
            {
                isCall = false;
                for (int i = 0; i < this.SelectedKeys.Count; i++)
                {
                    object valueInput = this.SelectedKeys[i];
                    object valueManager = this.Manager.SelectedKeys[i];
                    if (valueInput != null)
                    {
                        if (valueInput.Equals(valueManager))
                            continue;
                        else
                        {
                            isCall = true;
                            break;
                        }
                    }
                    else if (valueManager != null)
                    {
                        isCall = true;
                        break;
                    }
                }
            }

            if (this.SelectedKeys != null && isCall)
            {
                this.Commit(this.SelectedKeys, SelectedKeysProperty);
                return;
            }

            //SelectedKey
            isCall = true;
            // A null SelectedKey matches a null first manager key; with no manager keys, a
            // SelectedKey equal to DefaultKey needs no commit.
            if (this.Manager.SelectedKeys != null && this.Manager.SelectedKeys.Count > 0)
            {
                object valueManager = this.Manager.SelectedKeys[0];
                if (this.SelectedKey == null && valueManager == null)
                    isCall = false;
                else if (this.SelectedKey != null)
                    isCall = !(this.SelectedKey.Equals(valueManager));
            }
            else if (this.SelectedKey != null && this.SelectedKey.Equals(this.Manager.DefaultKey))
                isCall = false;

            // A null SelectedKey is never committed here, whatever the manager holds.
            if (this.SelectedKey != null && isCall)
                this.Commit(this.SelectedKey, SelectedKeyProperty);
        }

        /// <summary>
        /// Writes a value into both selection properties. The property that triggered the commit is
        /// not written back, and _selectionChanging makes the re-entrant change callbacks return
        /// before committing again; a nested call while the flag is set does nothing.
        /// </summary>
        private void Commit(object value, DependencyProperty propertyChanged)
        {
            TraceLookup.Commit_Begin(this);

            try
            {
                if (!_selectionChanging)
                {
                    try
                    {
                        _selectionChanging = true;

                        if (value == null || value.Equals(string.Empty))//Test d'égalté avec String.Empty pour le cas des lookup IReadOnlyTextLookUp2
                        {
                            // Clearing sets SelectedKey to null for a nullable manager, otherwise
                            // to the manager's DefaultKey.
                            if (propertyChanged != SelectedKeyProperty)
                            {
                                if (Manager.IsNullable)
                                    SelectedKey = null;
                                else
                                    SelectedKey = Manager.DefaultKey;
                            }

                            // The existing list is cleared in place, which raises its collection
                            // change; nc_CollectionChanged ignores it while _selectionChanging is
                            // set.
                            if (propertyChanged != SelectedKeysProperty && this.SelectedKeys != null)
                                this.SelectedKeys.Clear();
                        }
                        else
                        {
                            // A list value: its first element becomes SelectedKey, and an empty
                            // list gives null or DefaultKey. SelectedKeys is replaced by a
                            // manager-initialized list unless the value is already that same
                            // instance.
                            IList collection = value as IList;
                            if (collection != null)
                            {
                                SelectedKey = collection.Count > 0 ? collection[0] : (Manager.IsNullable ? null : Manager.DefaultKey);

                                if (!ReferenceEquals(this.SelectedKeys, collection))
                                    this.SelectedKeys = Manager.InitializeSelection(collection);
                            }
                            else
                            {
                                if (SelectedKey != value)
                                    SelectedKey = value;

                                // A single value becomes a one-element SelectedKeys list. Example:
                                // value 42 gives SelectedKey 42 and SelectedKeys [42], reusing the
                                // existing list after clearing it.
                                if (this.SelectedKeys == null)
                                    this.SelectedKeys = Manager.InitializeSelection(null);
                                else
                                    this.SelectedKeys.Clear();

                                this.SelectedKeys.Add(value);
                            }
                        }

                        // Marks the text as stale so RefreshSelectedText rebuilds it now, or later
                        // when the control becomes visible.
                        _needRefreshSelectedText = true;
                        RefreshSelectedText(true);
                    }
                    finally
                    {
                        _selectionChanging = false;
                    }
                }
            }
            finally
            {
                TraceLookup.Commit_End(this);
            }
        }

        /// <summary>
        /// Returns the view behind the selection binding; passed as a callback to
        /// LookupManagerHelper.SetManagerSelectionProperty.
        /// </summary>
        internal object GetSelectionPropertySource(LookupManagerBase manager)
        {
            return GetViewSource();
        }

        /// <summary>
        /// Referesh Manager.SelectedKeysProperty
        /// </summary>
        internal void SetManagerSelectionProperty()
        {
            // Needs a manager and a visual parent. The property descriptor is resolved from the
            // selection binding; without a binding, a null descriptor and non-extended mode are
            // passed.
            if (Manager == null) return;
            if (VisualTreeHelper.GetParent(this) == null)
                return;

            InputPropertyDescriptor propertyDescriptor = null;
            bool isSelectionModeExtended = false;
            BindingExpression bindingExpression = BindingOperations.GetBindingExpression(this, SelectionProperty);
            if (bindingExpression != null)
            {
                propertyDescriptor = BindingHelper.FindInputPropertyDescriptor(bindingExpression, this);
                isSelectionModeExtended = LookupHelper.IsRealSelectionModeIsExtended(SelectedKeysBinding, SelectionMode);
            }

            LookupManagerHelper.SetManagerSelectionProperty(Manager, propertyDescriptor, GetSelectionPropertySource, isSelectionModeExtended);
        }

        /// <summary>
        /// When not cancelled: raises PrepareShow, refreshes the selection property, seeds the
        /// manager's keys from SelectedKeys, and then calls the public Showing handlers, which may
        /// still set Cancel.
        /// </summary>
        private void OnShowing(object sender, CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                OnPrepareShow();

                SetManagerSelectionProperty();

                //Attention appel aux setters !!!
                Manager.SelectedKeys = Manager.InitializeSelection(SelectedKeys);

                if (showing != null)
                    showing(this, e);
            }
        }

        /// <summary>
        /// Appele après un manager.Initialize()
        /// </summary>
        internal void SynchronizeSelectedKeysWithManager()
        {
            // The uncommitted selection starts as a copy of the committed keys; InForm mode also
            // sets the manager's initial lookup selection.
            Manager.UncommitedSelectedKeys = Manager.InitializeSelection(Manager.SelectedKeys);
            if (DisplayMode == LookupDisplayMode.InForm)
                Manager.SetInitialLookupSelection();
        }

        private void OnShowed(object sender, EventArgs e)
        {
            RaiseEvent(ShowedEvent);
        }

        internal bool SelectionChanging
        {
            get { return _selectionChanging; }
        }

        /// <summary>
        /// True while SetSelectedTextByCode writes the text: such changes do not set the dirty flag
        /// and are reported as ByUpdateSelectedText.
        /// </summary>
        internal bool IsUpdatingSelectedText
        {
            get { return _isUpdatingSelectedText; }
            set { _isUpdatingSelectedText = value; }
        }

        internal bool IsWithinSelectionPropertyChanged
        {
            get { return _isWithinSelectionPropertyChanged; }
            set { _isWithinSelectionPropertyChanged = value; }
        }

        /// <summary>
        /// Handles SelectedKey and SelectedKeys changes: updates the manager's keys and collection
        /// subscriptions, syncs InForm mode, and commits to the other property unless Commit caused
        /// the change.
        /// </summary>
        static void SelectionPropertyOnChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Lookup sd = sender as Lookup;

            // Old and new compare equal: for the active selection property only the text is
            // rebuilt from the keys, unless the binding behavior is clearing errors; the flag
            // stops a nested call.
            if (object.Equals(e.OldValue, e.NewValue))
            {
                if (e.Property == sd.SelectionProperty && !sd.IsWithinSelectionPropertyChanged)
                {
                    try
                    {
                        sd.IsWithinSelectionPropertyChanged = true;
                        if (!ControlBindingBehavior.GetIsClearingError(sd))
                            sd.SetSelectedTextByCode(sd.Manager.SelectedKeysToText(sd.SelectedKeys));
                    }
                    finally
                    {
                        sd.IsWithinSelectionPropertyChanged = false;
                    }
                }
                return;
            }

            // Moves the collection subscription from the old list to the new one, preferring
            // grouped notifications, then a primitive view adapter's views, then plain
            // INotifyCollectionChanged. The manager's keys are rebuilt from the new list in
            // between.
            if (e.Property == SelectedKeysProperty)
            {
                //old value
                INotifyGroupedCollectionChanged collectionChanged = e.OldValue as INotifyGroupedCollectionChanged;
                if (collectionChanged == null)
                {
                    IListPrimitiveViewAdapterInternal primitiveViewAdapter = e.OldValue as IListPrimitiveViewAdapterInternal;
                    if (primitiveViewAdapter != null)
                        collectionChanged = primitiveViewAdapter.PrimitiveViews as INotifyGroupedCollectionChanged;
                }
                if (collectionChanged != null)
                    collectionChanged.GroupedCollectionChanged -= new NotifyCollectionChangedEventHandler(sd.nc_CollectionChanged);
                else
                {
                    INotifyCollectionChanged notifyCollectionChanged = e.OldValue as INotifyCollectionChanged;
                    if (notifyCollectionChanged != null)
                        notifyCollectionChanged.CollectionChanged -= new NotifyCollectionChangedEventHandler(sd.nc_CollectionChanged);
                }

                if (sd.Manager != null)
                    sd.Manager.SelectedKeys = sd.Manager.InitializeSelection(e.NewValue as IList);

                //new value
                collectionChanged = e.NewValue as INotifyGroupedCollectionChanged;
                if (collectionChanged == null)
                {
                    IListPrimitiveViewAdapterInternal primitiveViewAdapter = e.NewValue as IListPrimitiveViewAdapterInternal;
                    if (primitiveViewAdapter != null)
                        collectionChanged = primitiveViewAdapter.PrimitiveViews as INotifyGroupedCollectionChanged;
                }
                if (collectionChanged != null)
                    collectionChanged.GroupedCollectionChanged += new NotifyCollectionChangedEventHandler(sd.nc_CollectionChanged);
                else
                {
                    INotifyCollectionChanged notifyCollectionChanged = e.NewValue as INotifyCollectionChanged;
                    if (notifyCollectionChanged != null)
                        notifyCollectionChanged.CollectionChanged += new NotifyCollectionChangedEventHandler(sd.nc_CollectionChanged);
                }
            }
            else
            {
                // For a single-selection manager, SelectedKey replaces the manager's keys. Null,
                // "" and an empty Guid leave the list empty; example: Guid.Empty gives no manager
                // key. A multi-selection manager is left unchanged here.
                if (sd.Manager != null && !sd.Manager.IsMultiSelection)
                {
                    sd.Manager.SelectedKeys = sd.Manager.InitializeSelection(null);
                    if (e.NewValue != null && !String.Empty.Equals(e.NewValue))
                    {
                        // if selectedKey is an empty GUID, don't set it!
                        Guid guid = new Guid();
                        if (!guid.Equals(e.NewValue))
                        {
                            sd.Manager.SelectedKeys.Add(e.NewValue);
                        }
                    }
                }
            }

            // InForm mode copies the new keys into the uncommitted selection, except inside
            // OnCommited.
            if (sd.DisplayMode == LookupDisplayMode.InForm && !sd._inCommited)
                sd.SynchronizeSelectedKeysWithManager();

            // Changes written by Commit end here, so Commit does not run for its own writes.
            if (sd._selectionChanging || sd.Manager == null)
                return;

            sd.SetManagerSelectionProperty();//Mettre à jour le champs Manager.SelectionProperty afin que le validation soit faite au bonne endroit
            sd.Commit(e.NewValue, e.Property);
        }

        /// <summary>
        /// Writes the text only when it differs ordinally; the flag marks the write as coming from
        /// code for the changed callback and OnSelectedTextChanging.
        /// </summary>
        internal void SetSelectedTextByCode(string selectedText)
        {
            IsUpdatingSelectedText = true;
            try
            {
                if (!string.Equals(SelectedText, selectedText, StringComparison.Ordinal))
                    this.SelectedText = selectedText;
            }
            finally
            {
                IsUpdatingSelectedText = false;
            }
        }

        /// <summary>
        /// Handles in-place changes to SelectedKeys: SelectedKey follows the first element or
        /// DefaultKey, and the manager's keys are rebuilt. Ignored while Commit runs. Example:
        /// Clear raises Reset, SelectedKey becomes DefaultKey and the dirty flag is cleared.
        /// </summary>
        private void nc_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (_selectionChanging)
                return;

            _selectionChanging = true;

            _needRefreshSelectedText = true;
            RefreshSelectedText(false);

            try
            {
                if (SelectedKeys.Count > 0)
                    SelectedKey = SelectedKeys[0];
                else
                    SelectedKey = Manager.DefaultKey;
                //Attention appel aux setters !!!
                Manager.SelectedKeys = Manager.InitializeSelection(SelectedKeys);

                if (this.DisplayMode == LookupDisplayMode.InForm && !_inCommited)
                    SynchronizeSelectedKeysWithManager();
            }
            finally
            {
                _selectionChanging = false;
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
                SelectedTextChangedSinceLastCommit = false;
        }

        bool _selectionChanging;

        bool _isUpdatingSelectedText = false;

        //Pour avoir le comportement qui permet de n'avoir qu'un seul getNewParams quand le binding est setté alors que les LOV ne sont pas encore chargé
        bool _isWithinSelectionPropertyChanged = false;

        /// <summary>
        /// Set by Commit and collection changes; cleared only when RefreshSelectedText actually
        /// rebuilds the text, so a refresh on a hidden control stays pending until it becomes
        /// visible.
        /// </summary>
        bool _needRefreshSelectedText;

        /// <summary>
        /// Raises PrepareCommit when focus leaves for something other than the internal text box
        /// and the text changed since the last commit. Skipped when a binding behavior is attached,
        /// since that path handles updating the source.
        /// </summary>
        protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            TraceLookup.OnPreviewLostKeyboardFocus_Begin(this);
            try
            {
                if (BindingBehavior.GetBindingBehavior(this) == null)//Ne pas faire le UpdateSource si ControlBaseBindingBehavior.UpdateSourceOnLostFocus
                {
                    if (!this.IsParentOf(e.NewFocus) && this.SelectedTextChangedSinceLastCommit)
                        OnPrepareCommit(PrepareCommitTrigger.UpdateSource);
                }
            }
            finally
            {
                TraceLookup.OnPreviewLostKeyboardFocus_End(this);
            }
        }

        internal void OnPrepareCommit(PrepareCommitTrigger trigger)
        {
            if (this.PrepareCommit != null)
                this.PrepareCommit(this, new PrepareCommitEventArgs(trigger));
        }

        internal void OnPrepareShow()
        {
            if (PrepareShow != null)
                this.PrepareShow(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shift+Tab from the internal text box moves focus backwards and is marked handled only
        /// when the move succeeded.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e == null) return;

            // shift+tab pour acceder directement au button
            if (IsParentOf(e.OriginalSource))
            {
                if (e.Key == Key.Tab &&
                e.KeyboardDevice != null &&
                e.KeyboardDevice.Modifiers == ModifierKeys.Shift &&
                MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous)))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Runs only when the Lookup itself receives focus. Coming back by Shift+Tab from its text
        /// box, a main binding in error sends focus back to the text box. Otherwise the manager's
        /// parameters expire, commit is disabled, focus moves to the text box, and the lookup may
        /// open once.
        /// </summary>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            if (e.OriginalSource != this)
                return;

            ExtendedTextBox textBox = InternalTextBox as ExtendedTextBox;

            if (textBox != null)
            {
                // On vérifie si le focus provenait d'un clic on sur la touche Tab.
                if (IsParentOf(e.OldFocus) && (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift && Keyboard.IsKeyDown(Key.Tab))
                {
                    LookupBindingBehavior lookupBehavior = BindingBehavior.GetBindingBehavior(this) as LookupBindingBehavior;
                    if (lookupBehavior != null && lookupBehavior.HasMainBindingInError(this))
                    {
                        // On redonne le focus sur lookup si sa binding a dans une erreur.
                        textBox.Focus();
                        return;
                    }
                }
                else
                {
                    // Needed for upgrade a focused lookup in a popup open state.
                    Manager.ParamsIsExpired = true;
                    Manager.CanCommit = false;

                    this.InternalTextBox.Focus();
                    // Text is selected only when focus did not come from the text box itself.
                    if (textBox != e.OldFocus)
                        this.InternalTextBox.SelectAll();

                    // Auto-open is re-armed when the text box loses focus; the handler removes
                    // itself.
                    if (_canAutoOpen)
                        textBox.LostFocus += new RoutedEventHandler(textBox_LostFocus);
                    if (this.GotKeyboardFocus != null && _canAutoOpen)
                    {
                        // Disarmed until the text box loses focus, so GotKeyboardFocus listeners
                        // are asked once per focus stay; the listener decides through ShowLookup
                        // whether the lookup opens.
                        _canAutoOpen = false;
                        LookupGotKeyboardFocusEventArgs ev = new LookupGotKeyboardFocusEventArgs(e.KeyboardDevice, e.Timestamp, e.OldFocus, e.NewFocus);
                        this.GotKeyboardFocus(this, ev);
                        if (ev.ShowLookup)
                        {
                            ShowLookupCommand.Execute(this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cut and paste are refused when input is denied, so the text cannot change through the
        /// clipboard.
        /// </summary>
        void Lookup_CutOrPaste(object sender, TextActionEventArgs e)
        {
            if (InputMode == LookupInputMode.Denied)
                e.Cancel = true;
        }

        void textBox_LostFocus(object sender, RoutedEventArgs e)
        {
            _canAutoOpen = true;
            ExtendedTextBox textBox = sender as ExtendedTextBox;
            textBox.LostFocus -= new RoutedEventHandler(textBox_LostFocus);
        }

        /// <summary>
        /// Positioning the caret at the end of textbox.
        /// </summary>
        internal void SetSelectionToEndOfText()
        {
            // Puts the caret after the last character with an empty selection.
            if (InternalTextBox != null)
                InternalTextBox.Select(InternalTextBox.Text.Length, 0);
        }

        #region IFilterResolver Members

        /// <summary>
        /// Filtering and searching go to the manager, which must implement IFilterResolver and
        /// ISearchResolver or the cast throws.
        /// </summary>
        IEnumerable IFilterResolver.Filter(Lanlavik.Data.Query.QueryFilterParams param, Lanlavik.Data.Query.QueryFilterOptions options, out string autocomplementation)
        {
            return ((IFilterResolver)this.Manager).Filter(param, options, out autocomplementation);
        }

        #endregion

        #region ISearchResolver Members

        object ISearchResolver.Search(Lanlavik.Data.Query.QuerySearchParams param, Lanlavik.Data.Query.QuerySearchOptions options, out string autocomplementation)
        {
            return ((ISearchResolver)this.Manager).Search(param, options, out autocomplementation);
        }

        #endregion

        #region RSM

        /// <summary>
        /// Internal use
        /// </summary>
        internal void SetKindAndParentManager(LookupKindBase kind, LookupManagerBase parentManager)
        {
            // Kind is assigned first: its change callback drops the manager, and the parent
            // manager assigned next replaces it. In reverse order a change of Kind would discard
            // the parent manager.
            this.Kind = kind;
            this.Manager = parentManager;
        }

        /// <summary>
        /// Violations are looked up in the view behind the selection binding under the name of the
        /// manager's selection property; null when any link is missing.
        /// </summary>
        private BusinessViolationCollection GetViolations()
        {
            if (this.Manager != null && this.Manager.SelectionProperty != null)
            {
                var viewSource = GetViewSource();
                if (viewSource != null
                    && viewSource.PropertiesViolations != null
                    && viewSource.PropertiesViolations[this.Manager.SelectionProperty.Name] != null)
                    return viewSource.PropertiesViolations[this.Manager.SelectionProperty.Name];
            }
            return null;
        }

        internal int GetViolationsCount()
        {
            var caseItem = GetViolations();
            if (caseItem != null)
                return caseItem.Count();
            else
                return 0;
        }

        /// <summary>
        /// Counts violations of one level; OnClosed uses the Error count to decide whether to
        /// rebuild the text.
        /// </summary>
        internal int GetViolationsCount(BusinessViolationLevel level)
        {
            var caseItem = GetViolations();
            if (caseItem != null)
                return caseItem.Where(v => v.Level == level).Count();
            else
                return 0;
        }

        /// <summary>
        /// For internal user only
        /// Get IViewBase see BindingHelper.FindViewSourceFromBindingExpression
        /// </summary>
        /// <returns></returns>
        internal IViewBaseInternal GetViewSource()
        {
            var bindingExpression = BindingOperations.GetBindingExpression(this, SelectionProperty);
            var fromBindingExpression = BindingHelper.FindViewSourceFromBindingExpression(bindingExpression);
            return fromBindingExpression;
        }

        /// <summary>
        /// For internal user only
        /// Set violations on lookup SelectedKey(s) Binding view
        /// BusinessViolation will be set in Lookup's Manager.SelectionProperty
        /// </summary>
        /// <param name="violations"></param>
        internal void SetViolations(IEnumerable<BusinessViolation> violations)
        {
            // Does nothing without a manager, a selection property, any violation or a view item.
            // Otherwise the violations are placed in a BusinessResult under the view's entity and
            // the selection property name, then passed to the view.
            if (this.Manager == null || this.Manager.SelectionProperty == null || !violations.Any())
                return;

            var bindingExpression = BindingOperations.GetBindingExpression(this, SelectionProperty);
            var viewSource = bindingExpression == null ? null : BindingHelper.GetSourceItem(bindingExpression) as IViewBaseInternal;
            if (viewSource == null)
                return;

            var result = new BusinessResult();

            foreach (var v in violations)
            {
                result.EntitiesRef[viewSource.Entity].PropertiesRef[this.Manager.SelectionProperty.Name].Violations.Add(v);
            }

            viewSource.ThrowBusinessResultInternal(result);
        }

        /// <summary>
        /// For internal use only
        /// Clear errors on binding
        /// </summary>
        internal void ClearErrors()
        {
            // Only a ControlBindingBehavior can clear errors; with another or no behavior nothing
            // happens.
            var bindingBehavior = BindingBehavior.GetBindingBehavior(this) as ControlBindingBehavior;
            if (bindingBehavior != null)
                bindingBehavior.ClearErrors(this);
        }

        #endregion

        /// <summary>
        /// Rebuilds SelectedText from SelectedKeys when a Kind is set, a refresh is pending and the
        /// control is visible. A DataContext whose type is named "NamedObject" skips the refresh
        /// and keeps it pending. An owned key list without an owner is not converted, but the
        /// pending flag is cleared; the caller chooses whether the dirty flag is cleared too.
        /// </summary>
        void RefreshSelectedText(bool setSelectedTextChangedSinceLastCommit)
        {
            if (this.Kind != null)
            {
                if (this._needRefreshSelectedText && this.IsVisible)
                {
                    //Interface problem. If a PNOW screen is open include a Patient lookup
                    // When you click on patients in main screen, PCL Plan of meau bar is open it create a errors in 
                    // journal and probably it affect a patients lookup
                    // NOTE : this is a stange error so there is a possibility that the root cause is not identifyed.
                    if ((this.DataContext == null) || (!this.DataContext.GetType().Name.Equals("NamedObject")))
                    {
                        this._needRefreshSelectedText = false;
                        var selectedKeysOwner = SelectedKeys as IOwnedBindableObjectBase;
                        if (selectedKeysOwner == null || selectedKeysOwner.Owner != null)
                            SetSelectedTextByCode(Manager.SelectedKeysToText(this.SelectedKeys));
                        if (setSelectedTextChangedSinceLastCommit)
                            this.SelectedTextChangedSinceLastCommit = false;
                    }
                }
            }
        }

        #region  InternalValuesConfigurator

        internal bool IsUpdateSourceEnabled
        {
            get { return _isUpdateSourceEnabled; }
            set { _isUpdateSourceEnabled = value; }
        }

        DependencyProperty[] Lanlavik.Windows.Controls.Internal.IInternalElementValuesConfigurator.EvaluatedProperties
        {
            get { return _evaluatedProperties; }
        }

        /// <summary>
        /// The binding expression property is the current selection property, which changes with
        /// SelectionMode and with the bindings on SelectedKey and SelectedKeys.
        /// </summary>
        DependencyProperty Lanlavik.Windows.Controls.Internal.IInternalElementValuesConfigurator.BindinExpressionProperty //pour les value comminting minCaractères
        {
            get { return SelectionProperty; }
        }

        bool _isDefaultPropertiesInformed = false;

        bool IInternalElementValuesConfigurator.IsDefaultPropertiesInformed
        {
            get { return _isDefaultPropertiesInformed; }
            set { _isDefaultPropertiesInformed = value; }
        }
        #endregion
    }
}
