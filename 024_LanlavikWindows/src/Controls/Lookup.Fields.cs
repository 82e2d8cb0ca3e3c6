/*
 * Holds the Lookup control's state: a manager built lazily from Kind, the text box found in the
 * template, the selection in SelectedKey, SelectedKeys and SelectedText, and display settings. The
 * Manager getter retries on each read until a manager tied to an editable module is attached,
 * carrying the old manager's events over. A change of Kind clears the manager, swaps plugins and
 * copies the kind's defaults into properties with no local value. SelectedText changes pass
 * through a coerce and a changed callback that raise SelectedTextChanging, tagged with their
 * cause. Seven display properties are coerced through _configuratorHelper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Controls.Lookups.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;
using Lanlavik.Windows.Lookups.Internal.LookupKinds;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents a lookup control
    /// </summary>
    [DefaultPropertyAttribute("Kind")]
    public partial class Lookup : ControlWithPlugins, IFilterResolver, ISearchResolver, ILookupManagerProvider, IInternalElementValuesConfigurator
    {
        #region Properties

        /// <summary>
        /// True only after AttachManager ran with isInitialized set, which the module path and the
        /// setter do. While false, every read of Manager tries again to build a manager, so a
        /// manager created without a module is replaced once a module becomes reachable.
        /// </summary>
        bool _managerInitialized;
        /// <summary>
        /// Re-entry guard for the module path of the getter: attaching and detaching call
        /// SetManagerSelectionProperty, SynchronizeProperties and manager setters, which read
        /// Manager again. A nested read then returns the current field instead of starting a second
        /// detach and attach.
        /// </summary>
        bool _isWithinManagerGetter;
        LookupManagerBase _manager;
        /// <summary>
        /// Set by SelectedTextPropertyChanged when the text changes while not being written by
        /// SetSelectedTextByCode, and cleared by RefreshSelectedText or a Reset of SelectedKeys.
        /// OnPreviewLostKeyboardFocus raises PrepareCommit only while it is true.
        /// </summary>
        bool _selectedTextChangedSinceLastCommit = false;
        /// <summary>
        /// Fallback text box taken from the template part "InternalTouchTextBox" when the template
        /// has no SelectedTextPresenter.
        /// </summary>
        TextBox _internalTouchTextBox;
        SelectedTextPresenter _selectedTextPresenter;
        /// <summary>
        /// Explicit popup flag set by internal code; HasPopup also reports true for an open
        /// combo-box kind even while this stays false.
        /// </summary>
        bool _hasPopup = false;
        bool _launchPluginAfterTextIsDeleted;
        /// <summary>
        /// Returned through IInternalElementValuesConfigurator.EvaluatedProperties. Each property
        /// listed here has a coerce callback that forwards to _configuratorHelper.CoerceProperty.
        /// </summary>
        readonly DependencyProperty[] _evaluatedProperties =
            new[] { MaxLengthProperty, CharacterCasingProperty, FilterCharProperty, FilterCharModeProperty, IsVirtualizingProperty, DisplayModeProperty, InformationProperty };

        /// <summary>
        /// Assigned in the constructor. The coerce callbacks of the evaluated properties
        /// dereference it, so it must exist before any of those properties is set or re-coerced.
        /// </summary>
        InternalLookupValuesConfiguratorHelper _configuratorHelper = null;

        internal LookupManagerBase Manager
        {
            get
            {
                // No manager marked as initialized yet: decide whether to build a plain manager or
                // one bound to an editable module.
                if (!_managerInitialized)
                {
                    // Without a Kind the getter returns null, even if a manager built earlier is
                    // still held in _manager.
                    if (this.Kind == null)
                        return null;

                    ILookupEventsManager events = null;
                    // The module is looked up from this control each time, so a module that
                    // becomes reachable later switches the manager over on a later read.
                    IObjectProviderOwner module = LookupManagerHelper.GetEditableModule(this);
                    if (module == null)
                    {
                        // No module: build a plain manager once. It is attached with isInitialized
                        // false, so later reads keep checking for a module while this manager is
                        // reused.
                        if (_manager == null)
                            AttachManager(LookupManagerHelper.GetManager(Kind, null), null, false);
                    }
                    else if (!_isWithinManagerGetter)
                    {
                        // Set before detaching so the reads of Manager made while swapping do not
                        // recurse into this branch.
                        _isWithinManagerGetter = true;
                        try
                        {
                            // Detaching returns the events registered on the old manager for the
                            // kind's module, so AttachManager can register them on the new
                            // manager.
                            if (_manager != null)
                                DetachManager(out events);
                            AttachManager(LookupManagerHelper.GetManager(Kind, module), events, true);
                        }
                        finally
                        {
                            _isWithinManagerGetter = false;
                        }
                    }
                }
                // May be null when no Kind is set or when GetManager returned null, since
                // AttachManager ignores a null manager.
                return _manager;
            }
            // Replacing a manager detaches the old one first and passes its module events to the
            // new one. Assigning null only detaches, leaving _managerInitialized false, so the
            // next read rebuilds a manager from Kind; OnKindPropertyChanged relies on this.
            set
            {
                if (!ReferenceEquals(_manager, value))
                {
                    ILookupEventsManager events = null;
                    if (_manager != null)
                        DetachManager(out events);
                    if (value != null)
                        AttachManager(value, events, true);
                }
            }
        }

        LookupManagerBase ILookupManagerProvider.Manager
        {
            get { return Manager; }
        }


        /// <summary>
        /// Dirty flag for the typed text; see the backing field for who sets and clears it.
        /// </summary>
        internal bool SelectedTextChangedSinceLastCommit
        {
            get { return _selectedTextChangedSinceLastCommit; }
            set { _selectedTextChangedSinceLastCommit = value; }
        }

        Binding SelectedKeyBinding
        {
            get { return BindingOperations.GetBinding(this, SelectedKeyProperty); }
        }

        Binding SelectedKeysBinding
        {
            get { return BindingOperations.GetBinding(this, SelectedKeysProperty); }
        }

        /// <summary>
        /// The binding of whichever of SelectedKey or SelectedKeys LookupHelper picks for the
        /// current SelectionMode and existing bindings.
        /// </summary>
        internal Binding SelectionBinding
        {
            get { return LookupHelper.GetSelectionBinding(SelectedKeyBinding, SelectedKeysBinding, this.SelectionMode); }
        }

        /// <summary>
        /// The dependency property that acts as the selection: the binding expression, view source,
        /// violations and the manager's selection property are all resolved through it.
        /// </summary>
        internal DependencyProperty SelectionProperty
        {
            get { return LookupHelper.GetSelectionProperty(SelectedKeyBinding, SelectedKeysBinding, SelectionMode); }
        }

        /// <summary>
        /// The presenter's text box wins over the touch text box; both are found when the template
        /// is applied, so this is null before OnApplyTemplate.
        /// </summary>
        internal TextBox InternalTextBox
        {
            get
            {
                if (this.SelectedTextPresenter != null)
                    return this.SelectedTextPresenter.InternalTextBox;
                else if (_internalTouchTextBox != null)
                    return _internalTouchTextBox;
                else
                    return null;
            }
        }

        /// <summary>
        /// True only when the element is the internal text box itself; the focus handlers use it to
        /// tell a move between the control and its own text box from a real focus change.
        /// </summary>
        internal bool IsParentOf(object element)
        {
            return element != null && this.InternalTextBox == element;
        }

        internal SelectedTextPresenter SelectedTextPresenter
        {
            get { return _selectedTextPresenter; }
            set
            {
                // The custom template is pushed before the swap, and only when a new presenter is
                // given.
                if (!ReferenceEquals(_selectedTextPresenter, value))
                {
                    UILookupKind uiKind = this.Kind as UILookupKind;
                    if (uiKind != null && value != null)
                        value.CustomTemplate = uiKind.CustomTemplate;
                    // The old presenter is unhooked so its text box replacements no longer rewire
                    // this control.
                    if (_selectedTextPresenter != null)
                        _selectedTextPresenter.InternalTextBoxChanged -= SelectedTextPresenter_InternalTextBoxChanged;

                    _selectedTextPresenter = value;

                    if (_selectedTextPresenter != null)
                        _selectedTextPresenter.InternalTextBoxChanged += SelectedTextPresenter_InternalTextBoxChanged;

                    //seule une des deux ne devrait être non null
                    UpdateInternalTextBoxEvents();
                }
            }
        }

        /// <summary>
        /// The presenter can replace its text box after the template is applied; rewiring moves the
        /// cut, paste and text-changed handlers to the new box.
        /// </summary>
        void SelectedTextPresenter_InternalTextBoxChanged(object sender, EventArgs e)
        {
            UpdateInternalTextBoxEvents();
        }

        /// <summary>
        /// Template part "InternalButton"; null when the template has none.
        /// </summary>
        internal ExtendedButton ShowButton { get; private set; }

        /// <summary>
        /// Called when the template of the control is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Assigning the presenter through the property subscribes to its text box changes and
            // wires the text box events.
            this.SelectedTextPresenter = this.Template.FindName("InternalSelectedTextPresenter", this) as SelectedTextPresenter;

            if (this.SelectedTextPresenter == null)
            {
                // Without a presenter the setter above was given null, so it did not rewire; the
                // touch text box needs the explicit call below.
                _internalTouchTextBox = this.Template.FindName("InternalTouchTextBox", this) as ExtendedTextBox;

                UpdateInternalTextBoxEvents();
            }

            ShowButton = this.Template.FindName("InternalButton", this) as ExtendedButton;
            if (ShowButton != null)
            {
                // Clicking the button moves focus into the control when it is elsewhere, which
                // triggers OnGotKeyboardFocus and its text box handling.
                ShowButton.Click += delegate
                {
                    if (!this.IsKeyboardFocusWithin)
                        this.Focus();
                };
                // Records that a mouse press started on the button; it is set in preview so it is
                // true before the click handler runs.
                ShowButton.PreviewMouseDown += delegate
                {
                    HadClickedOnButton = true;
                };
            }
        }

        internal bool HadClickedOnButton { get; set; }

        /// <summary>
        /// The live text of the internal text box, which can differ from SelectedText while the
        /// user is typing; null when no text box exists.
        /// </summary>
        internal string Text
        {
            get
            {
                if (InternalTextBox == null)
                    return null;
                else
                    return InternalTextBox.Text;
            }
        }

        /// <summary>
        /// Set to true and back to false by the callbacks given to
        /// QueryHelper.AutoCompletionTextBox in CallAutoCompletedValue; OnSelectedTextChanging
        /// reports ByAutoComplation while it is true.
        /// </summary>
        private bool AutoCompleting { get; set; }

        /// <summary>
        /// Gets a value indicating whether the Lookup control shows a popup.
        /// </summary>
        public bool HasPopup
        {
            // A combo-box style kind counts as having a popup whenever its manager is open. This
            // reads Manager only once a Kind is set.
            get { return _hasPopup || (this.Kind != null && this.Manager.IsOpened && this.Kind.UIMode == LookupUIMode.ComboBox); }
            // Only assigns when the value differs; no notification is raised either way.
            internal set
            {
                if (_hasPopup != value)
                {
                    _hasPopup = value;
                }
            }
        }

        /// <summary>
		/// Gets or sets a value indicating whether the Lookup control is launching the plugin after the text is deleted.
		/// </summary>
        public bool LaunchPluginAfterTextIsDeleted
        {
            get { return _launchPluginAfterTextIsDeleted; }
            set { _launchPluginAfterTextIsDeleted = value; }
        }

        /// <summary>
        /// Last key recorded by Lookup_PreviewKeyDown, which skips Tab and system keystrokes other
        /// than the arrow and page keys.
        /// </summary>
        internal Key LastKey { get; set; }

        /// <summary>
        /// Read-only open permission, exposed as CanOpenWhenReadOnly.
        /// </summary>
        bool _canOpenWhenReadOnly = false;
        /// <summary>
        /// Gets or sets a value indicating whether the ReadOnly Lookup control can to be open.
        /// </summary>
        public bool CanOpenWhenReadOnly
        {
            get { return _canOpenWhenReadOnly; }
            set { _canOpenWhenReadOnly = value; }
        }

        #region DependencyProperty Kind,IsReadOnly
        /// <summary>
        /// Identifies the <see cref="Kind"/> dependency property
        /// </summary>
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register("Kind", typeof(LookupKindBase), typeof(Lookup), new UIPropertyMetadata(null, new PropertyChangedCallback(OnKindPropertyChanged), new CoerceValueCallback(OnKindPropertyCoerce)));

        /// <summary>
        /// Gets or sets a kind of Lookup component
        /// </summary>
        [TypeConverter(typeof(LookupKindConverter))]
        public LookupKindBase Kind
        {
            get { return (LookupKindBase)GetValue(KindProperty); }
            set { SetValue(KindProperty, value); }
        }

        /// <summary>
        /// Raised by a FakeLookupKind once its real kind is available. Looking the kind up again by
        /// Id and assigning it re-runs coerce and OnKindPropertyChanged, which removes this handler
        /// from the fake kind and attaches the real kind's plugins.
        /// </summary>
        void _kind_LookupKind_Updated(object sender, EventArgs e)
        {
            Kind = Lanlavik.Windows.Lookups.Internal.LookupKinds.LookupKindsManagerInternal.GetKind(Kind.Id);
            if (IsVisible)
                ShowLookupCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A FakeLookupKind with an assembly name is replaced by the registered kind of the same Id
        /// when TryLoad succeeds. If loading fails, or no kind is registered under that Id, the
        /// fake kind itself is kept; any other value passes through unchanged.
        /// </summary>
        private static object OnKindPropertyCoerce(DependencyObject d, object value)
        {
            LookupKindBase coercedKind = (LookupKindBase)value;
            FakeLookupKind kind = value as FakeLookupKind;
            if (kind != null && kind.AssemblyName != null && kind.TryLoad())
            {
                coercedKind = Lanlavik.Windows.Lookups.Internal.LookupKinds.LookupKindsManagerInternal.GetKind(kind.Id);
                if (coercedKind == null)
                    coercedKind = kind;
            }
            return coercedKind;
        }

        /// <summary>
        /// Order matters: the old manager is dropped before plugins move, so the new manager is
        /// built for the new Kind, and the kind defaults are copied after the plugins are attached.
        /// </summary>
        private static void OnKindPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Lookup sd = sender as Lookup;
            // Assigning null detaches the old manager and clears _managerInitialized, so the next
            // read of Manager builds one for the new Kind.
            sd.Manager = null;
            // A fake kind gets no manager yet; it waits for its Updated event, which assigns the
            // real kind.
            FakeLookupKind fakeKind = e.NewValue as FakeLookupKind;
            if (fakeKind == null)
            {
                // Forces the creation of the manager
                LookupManagerBase manager = sd.Manager;
            }
            // Undo what was attached for the old kind: a fake kind loses its Updated handler and
            // the default plugin, any other value goes through DetachPluginForKind.
            FakeLookupKind oldFakeKind = e.OldValue as FakeLookupKind;
            if (oldFakeKind != null)
            {
                oldFakeKind.Updated -= sd._kind_LookupKind_Updated;
                sd.DetachPlugin(DefaultPlugin.Instance);
            }
            else
                sd.DetachPluginForKind(e.OldValue as LookupKindBase);
            // A fake kind only gets the default plugin, and only when no QueryPluginOnLookup is
            // already attached.
            if (fakeKind != null)
            {
                fakeKind.Updated += sd._kind_LookupKind_Updated;
                if (sd.Plugins.FirstOrDefault(plugin => plugin is QueryPluginOnLookup) == null)
                    sd.AttachPlugin(DefaultPlugin.Instance);
            }
            else
                sd.AttachPluginForKind(e.NewValue as LookupKindBase);

            // Get the default value for Information
            LookupKindBase newKind = e.NewValue as LookupKindBase;
            // The kind's default Information is applied only when Information has no local value,
            // so an explicit setting in markup or code survives a change of Kind.
            if (newKind != null && sd.ReadLocalValue(InformationProperty) == DependencyProperty.UnsetValue)
                sd.Information = newKind.DefaultInformation;

            // Get the UI default properties for the UILookupKind
            UILookupKind uiKind = e.NewValue as UILookupKind;
            if (uiKind != null)
            {
                // Same rule for DisplayMode: the kind's default applies only without a local
                // value.
                if (sd.ReadLocalValue(DisplayModeProperty) == DependencyProperty.UnsetValue)
                    sd.DisplayMode = uiKind.DefaultDisplayMode;

                // A presenter that already exists gets the new kind's template here, because the
                // presenter setter only applies it when the presenter itself changes.
                if (sd.SelectedTextPresenter != null)
                    sd.SelectedTextPresenter.CustomTemplate = uiKind.CustomTemplate;
            }

            // Reset the SelectedKeys value in case of null Kind
            if (sd.SelectedKeys != null)
            {
                // A null Kind empties the selection; switching from an earlier kind replaces
                // SelectedKeys with a fresh list from the new manager. On the first assignment
                // (OldValue null) the existing SelectedKeys are kept.
                if (sd.Kind == null)
                    sd.SelectedKeys = null;
                else if (e.OldValue != null)
                    sd.SelectedKeys = sd.Manager.InitializeSelection(null);
            }
        }

        /// <summary>
        /// Identifies the <see cref="IsReadOnly"/> dependency property
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(Lookup), new UIPropertyMetadata(false, new PropertyChangedCallback(IsReadOnly_Changed)));

        /// <summary>
        /// Gets or sets a value indicating whether the Lookup control is readOnly
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Only a visible lookup refreshes: the clear button visibility depends on IsReadOnly, and
        /// the show command's CanExecute is raised again. Lookup_IsVisibleChanged raises CanExecute
        /// when the control becomes visible.
        /// </summary>
        static void IsReadOnly_Changed(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            Lookup lookup = (Lookup)sender;
            if (lookup.IsVisible)
            {
                lookup.CoerceValue(ClearSelectionButtonVisibilityProperty);
                ShowLookupCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region DependencyProperty SelectedKey,SelectedKeys
        /// <summary>
        /// Identifies the <see cref="SelectedKey"/> dependency property
        /// </summary>
        public static readonly DependencyProperty SelectedKeyProperty =
            DependencyProperty.Register("SelectedKey", typeof(object), typeof(Lookup), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(SelectionPropertyOnChanged)));

        /// <summary>
        /// Gets or sets the current selected item
        /// </summary>
        public object SelectedKey
        {
            get { return GetValue(SelectedKeyProperty); }
            set { SetValue(SelectedKeyProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="SelectedKeys"/> dependency property
        /// </summary>
        public static readonly DependencyProperty SelectedKeysProperty =
            DependencyProperty.Register("SelectedKeys", typeof(IList), typeof(Lookup), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(SelectionPropertyOnChanged)));

        /// <summary>
        /// Gets or sets collection of selected items
        /// </summary>
        public IList SelectedKeys
        {
            get { return (IList)GetValue(SelectedKeysProperty); }
            set { SetValue(SelectedKeysProperty, value); }
        }

        #endregion

        #region DependencyProperty DisplayMode ,ButtonText and SelectionMode

        /// <summary>
        /// Identifies the <see cref="DisplayMode"/> dependency property
        /// </summary>
        public static readonly DependencyProperty DisplayModeProperty =
            DependencyProperty.Register("DisplayMode", typeof(LookupDisplayMode), typeof(Lookup), new UIPropertyMetadata(LookupDisplayMode.Default, null, new CoerceValueCallback(DisplayModeCoerce)));

        /// <summary>
        /// Gets or sets a value indicating the current DisplayMode
        /// </summary>
        public LookupDisplayMode DisplayMode
        {
            get { return (LookupDisplayMode)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value); }
        }

        /// <summary>
        /// The result is whatever InternalLookupValuesConfiguratorHelper decides for the given base
        /// value; the same forwarding is used by every evaluated property below.
        /// </summary>
        static object DisplayModeCoerce(DependencyObject d, object baseValue)
        {
            Lookup go = (Lookup)d;
            return go._configuratorHelper.CoerceProperty(DisplayModeProperty, baseValue);
        }

        /// <summary>
        /// Identifies the <see cref="ButtonText"/> dependency property
        /// </summary>
        public static readonly DependencyProperty ButtonTextProperty =
            DependencyProperty.Register("ButtonText", typeof(string), typeof(Lookup), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets or sets the text inside the button which shows the lookup component selector
        /// </summary>
        public string ButtonText
        {
            get { return (string)GetValue(ButtonTextProperty); }
            set { SetValue(ButtonTextProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="SelectionMode"/> dependency property
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty =
            DependencyProperty.Register("SelectionMode", typeof(LookupSelectionMode), typeof(Lookup), new FrameworkPropertyMetadata(LookupSelectionMode.Auto, new PropertyChangedCallback(SelectionModePropertyOnChanged)));

        /// <summary>
        /// Gets or sets the current selected item
        /// </summary>
        public LookupSelectionMode SelectionMode
        {
            get { return (LookupSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// SelectionMode decides which of SelectedKey or SelectedKeys is the selection property, so
        /// the manager's selection property is resolved again.
        /// </summary>
        static void SelectionModePropertyOnChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Lookup sd = sender as Lookup;
            if (sd == null)
                return;
            sd.SetManagerSelectionProperty();
        }
        #endregion

        /// <summary>
        /// Identifies the <see cref="SelectedText"/> dependency property
        /// </summary>
        public static readonly DependencyProperty SelectedTextProperty =
            DependencyProperty.Register("SelectedText", typeof(string), typeof(Lookup), new UIPropertyMetadata(String.Empty, new PropertyChangedCallback(SelectedTextPropertyChanged), new CoerceValueCallback(SelectedTextPropertyCoerce)));

        /// <summary>
        /// Re-entry guard shared by the coerce and changed callbacks of SelectedText: while true,
        /// SelectedTextPropertyChanged returns at once, so text written by SelectedTextChanging
        /// handlers is not processed again.
        /// </summary>
        bool _selectedTextChanging;

        /// <summary>
        /// Gets or sets the current text. Default value is String.Empty
        /// </summary>
        public string SelectedText
        {
            get { return (string)GetValue(SelectedTextProperty); }
            set { SetValue(SelectedTextProperty, value); }
        }

        /// <summary>
        /// When the incoming value equals the current local value the changed callback will not
        /// run, so SelectedTextChanging is raised here instead, with equal old and new values.
        /// Example: local value "ABC" set again to "ABC" raises the event with ("ABC", "ABC").
        /// Without a local value the old value reads as null, so only a null incoming value
        /// matches.
        /// </summary>
        static object SelectedTextPropertyCoerce(DependencyObject obj, object value)
        {
            Lookup lookup = (Lookup)obj;
            string oldValue = lookup.ReadLocalValue(SelectedTextProperty) as string;
            string newValue = value as string;
            if (object.Equals(oldValue, newValue))
            {
                lookup._selectedTextChanging = true;
                try
                {
                    OnSelectedTextChanging(lookup, newValue, oldValue);
                }
                finally
                {
                    lookup._selectedTextChanging = false;
                }
            }
            return value;
        }

        static void SelectedTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Lookup sd = d as Lookup;

            if (sd == null || sd._selectedTextChanging)
                return;

            string newValue = e.NewValue as string;
            string oldValue = e.OldValue as string;
            // A move between null and "" is not a change here: no manager update, no dirty flag
            // and no event.
            if (string.IsNullOrEmpty(oldValue) && string.IsNullOrEmpty(newValue))
                return;

            sd._selectedTextChanging = true;
            try
            {
                // The binding behind the selection may differ from the last change, so the
                // manager's selection property is refreshed before listeners run.
                sd.SetManagerSelectionProperty();
                // The comparison is ordinal, so a change of case only ("abc" to "ABC") also marks
                // the text as changed.
                if (!string.Equals(oldValue, newValue, StringComparison.Ordinal))
                {
                    //Le SelectedText a changé par dedu dans notre vue ne concernant pas l'historisation de données
                    if (!sd.IsUpdatingSelectedText)
                        sd.SelectedTextChangedSinceLastCommit = true;
                }
                //pour pouvoir TransverteData et mettre a jour le selected text dans les vues Dependantes
                OnSelectedTextChanging(sd, newValue, oldValue);
            }
            finally
            {
                sd._selectedTextChanging = false;
            }
        }

        /// <summary>
        /// The trigger is picked in priority order: selection mechanism, then autocompletion, then
        /// code update, then user. Example: text written while Commit runs during an autocompletion
        /// is reported as ByTheSelectionMechanism. The args also carry whether ClearSelection is in
        /// progress.
        /// </summary>
        static void OnSelectedTextChanging(Lookup lookup, string newValue, string oldValue)
        {
            if (lookup.SelectedTextChanging != null)
            {
                LookupTextChangeTrigger executionTrigger =
                    lookup._selectionChanging ? LookupTextChangeTrigger.ByTheSelectionMechanism :
                    lookup.AutoCompleting ? LookupTextChangeTrigger.ByAutoComplation :
                    lookup.IsUpdatingSelectedText ? LookupTextChangeTrigger.ByUpdateSelectedText : LookupTextChangeTrigger.ByUser;

                lookup.SelectedTextChanging(lookup, new LookupTextChangedArgs(oldValue, newValue, executionTrigger, lookup._isClearingSelection));
            }
        }

        /// <summary>
        /// Identifies the <see cref="InitializeCallTriggers"/> dependency property
        /// </summary>
        public static readonly DependencyProperty InitializeCallTriggersProperty =
            DependencyProperty.Register("InitializeCallsTrigger", typeof(InitializeTrigger), typeof(Lookup), new UIPropertyMetadata(InitializeTrigger.All, new PropertyChangedCallback(InitializeCallTriggersPropertyChanged)));

        /// <summary>
        /// Gets or sets the current InitializeTrigger
        /// </summary>
        public InitializeTrigger InitializeCallTriggers
        {
            get { return (InitializeTrigger)GetValue(InitializeCallTriggersProperty); }
            set { SetValue(InitializeCallTriggersProperty, value); }
        }

        /// <summary>
        /// Forwards the new value to the current manager; a Lookup without a Kind has no manager to
        /// receive it.
        /// </summary>
        static void InitializeCallTriggersPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as Lookup).Manager.InitializeCallTriggers = (InitializeTrigger)e.NewValue;
        }

        /// <summary>
        /// Same forwarding as InitializeCallTriggers, for the trigger set used for new parameters;
        /// defaults to LoadEntities.
        /// </summary>
        internal static readonly DependencyProperty NewParamsTriggersProperty =
            DependencyProperty.Register("NewParamsTriggers", typeof(InitializeTrigger), typeof(Lookup), new UIPropertyMetadata(InitializeTrigger.LoadEntities, new PropertyChangedCallback(NewParamsTriggersPropertyChanged)));

        internal InitializeTrigger NewParamsTriggers
        {
            get { return (InitializeTrigger)GetValue(NewParamsTriggersProperty); }
            set { SetValue(NewParamsTriggersProperty, value); }
        }

        static void NewParamsTriggersPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as Lookup).Manager.NewParamsTriggers = (InitializeTrigger)e.NewValue;
        }

        /// <summary>
        /// Identifies the <see cref="CharacterCasing"/> dependency property
        /// </summary>
        public static readonly DependencyProperty CharacterCasingProperty =
        DependencyProperty.Register("CharacterCasing", typeof(CharacterCasing), typeof(Lookup), new UIPropertyMetadata(CharacterCasing.Normal, null, new CoerceValueCallback(CharacterCasingCoerce)));

        /// <summary>
        /// Gets or sets a value that specifies whether the TextBox changes the case of characters as they are typed
        /// </summary>
        public CharacterCasing CharacterCasing
        {
            get { return (CharacterCasing)GetValue(CharacterCasingProperty); }
            set { SetValue(CharacterCasingProperty, value); }
        }

        static object CharacterCasingCoerce(DependencyObject d, object baseValue)
        {
            Lookup go = (Lookup)d;
            return go._configuratorHelper.CoerceProperty(CharacterCasingProperty, baseValue);
        }

        /// <summary>
        /// Identifies the <see cref="IsVirtualizing"/> dependency property
        /// </summary>
        public static readonly DependencyProperty IsVirtualizingProperty =
            DependencyProperty.Register("IsVirtualizing", typeof(bool), typeof(Lookup), new UIPropertyMetadata(true, null, new CoerceValueCallback(IsVirtualizingCoerce)));

        /// <summary>
        /// Gets or sets a value indicating whether virtualization is enable on panel
        /// </summary>
        public bool IsVirtualizing
        {
            get { return (bool)GetValue(IsVirtualizingProperty); }
            set { SetValue(IsVirtualizingProperty, value); }
        }

        static object IsVirtualizingCoerce(DependencyObject d, object baseValue)
        {
            Lookup go = (Lookup)d;
            return go._configuratorHelper.CoerceProperty(IsVirtualizingProperty, baseValue);
        }

        #region DependencyProperty InputMode and FilterChar

        /// <summary>
        /// Identifies the <see cref="InputMode"/> dependency property
        /// </summary>
        public static readonly DependencyProperty InputModeProperty =
            DependencyProperty.Register("InputMode", typeof(LookupInputMode), typeof(Lookup), new UIPropertyMetadata(LookupInputMode.Auto));

        /// <summary>
        /// Gets or sets a value indicating who to wait valid input (selectable input element is in popup)
        /// </summary>
        public LookupInputMode InputMode
        {
            get { return (LookupInputMode)GetValue(InputModeProperty); }
            set { SetValue(InputModeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="FilterCharMode"/> dependency property. This field is read-only.
        /// </summary>
        public static readonly DependencyProperty FilterCharModeProperty =
            DependencyProperty.Register("FilterCharMode", typeof(FilterCharMode), typeof(Lookup), new UIPropertyMetadata(Lanlavik.Windows.Controls.FilterCharMode.Authorized, null, new CoerceValueCallback(FilterCharModeCoerce)));

        /// <summary>
        /// Gets or sets the FilterChar Mode.
        /// </summary>
        public FilterCharMode FilterCharMode
        {
            get { return (FilterCharMode)GetValue(FilterCharModeProperty); }
            set { SetValue(FilterCharModeProperty, value); }
        }

        static object FilterCharModeCoerce(DependencyObject d, object baseValue)
        {
            Lookup go = (Lookup)d;
            return go._configuratorHelper.CoerceProperty(FilterCharModeProperty, baseValue);
        }

        /// <summary>
        /// Identifies the <see cref="FilterChar"/> dependency property. This field is read-only.
        /// </summary>
        public static readonly DependencyProperty FilterCharProperty =
            DependencyProperty.Register("FilterChar", typeof(string), typeof(Lookup), new UIPropertyMetadata(string.Empty, null, new CoerceValueCallback(FilterCharCoerce)));

        /// <summary>
        /// Gets or sets the FilterChar string.
        /// </summary>
        public string FilterChar
        {
            get { return (string)GetValue(FilterCharProperty); }
            set { SetValue(FilterCharProperty, value); }
        }

        static object FilterCharCoerce(DependencyObject d, object baseValue)
        {
            Lookup go = (Lookup)d;
            return go._configuratorHelper.CoerceProperty(FilterCharProperty, baseValue);
        }

        #endregion DependencyProperty InputMode and FilterChar

        /// <summary>
        /// Identifies the <see cref="MaxLength"/> dependency property
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty =
            DependencyProperty.Register("MaxLength", typeof(int), typeof(Lookup), new UIPropertyMetadata(0, null, new CoerceValueCallback(MaxLengthCoerce)));

        /// <summary>
        /// Gets or sets the maximum number of character eguals zero is no limit
        /// </summary>
        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        static object MaxLengthCoerce(DependencyObject d, object baseValue)
        {
            Lookup go = (Lookup)d;
            return go._configuratorHelper.CoerceProperty(MaxLengthProperty, baseValue);
        }


        /// <summary>
        /// Identifies the <see cref="Information"/> dependency property
        /// </summary>
        public static readonly DependencyProperty InformationProperty =
            DependencyProperty.Register("Information", typeof(string), typeof(Lookup), new FrameworkPropertyMetadata(String.Empty, null, new CoerceValueCallback(InformationCoerce)));

        static object InformationCoerce(DependencyObject d, object baseValue)
        {
            Lookup go = (Lookup)d;

            return go._configuratorHelper.CoerceProperty(InformationProperty, baseValue);
        }

        /// <summary>
        /// Gets or sets the TextBox popup (max length, characters authorized,...)
        /// </summary>
        public string Information
        {
            get { return (string)GetValue(InformationProperty); }
            set { SetValue(InformationProperty, value); }
        }

        /// <summary>
        /// Computed entirely by its coerce callback; the stored base value is ignored, and the
        /// value is recomputed through CoerceValue.
        /// </summary>
        internal Visibility ClearSelectionButtonVisibility
        {
            get { return (Visibility)GetValue(ClearSelectionButtonVisibilityProperty); }
            set { SetValue(ClearSelectionButtonVisibilityProperty, value); }
        }

        private static readonly DependencyProperty ClearSelectionButtonVisibilityProperty =
            DependencyProperty.Register("ClearSelectionButtonVisibility", typeof(Visibility), typeof(Lookup), new UIPropertyMetadata(Visibility.Collapsed, null, new CoerceValueCallback(ClearSelectionButtonVisibilityProperty_Coerce)));

        /// <summary>
        /// Visible only when the real selection mode is extended, DisplayClearSelectionButton is
        /// true, the control is not read-only and the text box holds text. Example: extended mode,
        /// button allowed, editable, Text "" gives Collapsed; Text "x" gives Visible. Re-coerced on
        /// text changes, IsReadOnly and DisplayClearSelectionButton changes.
        /// </summary>
        static object ClearSelectionButtonVisibilityProperty_Coerce(DependencyObject d, object baseValue)
        {
            Lookup lookup = (Lookup)d;
            Visibility visibility = Visibility.Collapsed;

            bool isExtended = LookupHelper.IsRealSelectionModeIsExtended(lookup.SelectedKeysBinding, lookup.SelectionMode);
            if (isExtended && lookup.DisplayClearSelectionButton && !lookup.IsReadOnly)
            {
                visibility = string.IsNullOrEmpty(lookup.Text) ? Visibility.Collapsed : Visibility.Visible;
            }
            return visibility;
        }

        ///<summary>
        /// Identifies the <see cref="DisplayClearSelectionButton"/> dependency property
        ///</summary>
        public static readonly DependencyProperty DisplayClearSelectionButtonProperty =
            DependencyProperty.Register("DisplayClearSelectionButton", typeof(bool), typeof(Lookup), new UIPropertyMetadata(true, new PropertyChangedCallback(DisplayClearSelectionButtonProperty_Changed)));

        /// <summary>
        /// The flag feeds the computed visibility, so changing it only re-runs the coerce callback.
        /// </summary>
        static void DisplayClearSelectionButtonProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Lookup lookup = (Lookup)d;
            lookup.CoerceValue(ClearSelectionButtonVisibilityProperty);
        }


        /// <summary>
        /// Gets or sets whether the clear selection button is visible or not
        /// </summary>
        public bool DisplayClearSelectionButton
        {
            get { return (bool)GetValue(DisplayClearSelectionButtonProperty); }
            set { SetValue(DisplayClearSelectionButtonProperty, value); }
        }


        #endregion
    }
}
