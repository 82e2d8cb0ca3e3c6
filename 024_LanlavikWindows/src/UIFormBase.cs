using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Themes;
using Lanlavik.Windows.Controls.Primitives;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows
{
  public class UIFormBase : UserControl, INativeAware, IDisposable, IUIModuleSource, IWizardControlHost
  {
    /// <summary>Normal width of the form.
    /// Only for test form.</summary>
    public static double NormalWidth;

    /// <summary>Normal height of the form.
    /// Only for test form.</summary>
    public static double NormalHeight;

    /// <summary>Identifies the Title dependency property.</summary>
    public static readonly DependencyProperty TitleProperty;

    /// <summary>Identifies the LoadingTime dependency property.</summary>
    public static readonly DependencyProperty LoadingTimeProperty;

    /// <summary>Identifies the Presenter dependency property.</summary>
    public static readonly DependencyProperty PresenterProperty;

    /// <summary>Identifies the DefaultDialogHostButton dependency property.</summary>
    public static readonly DependencyProperty DefaultDialogHostButtonProperty;

    /// <summary>Identifies the AllowedDisplayDataModes dependency property.</summary>
    public static readonly DependencyProperty AllowedDisplayDataModesProperty;

    /// <summary>Identifies the CurrentDisplayDataMode dependency property.</summary>
    public static readonly DependencyProperty CurrentDisplayDataModeProperty;

    /// <summary>Identifies the FormatStateSaveMode dependency property.</summary>
    public static readonly DependencyProperty FormatStateSaveModeProperty;

    private UIFormatStateManager _formatStateManager;

    /// <summary>
    /// Variable stockant le dernier tab contextuel sélectionné sur le Ribbon.
    /// </summary>
    private RibbonTab _lastActiveContextualTab;

    private DateTime _loadStartTime;

    private bool _isLoadingTimeComputed;

    private static int _globalInstanceId;

    private int _instanceId;

    private DispatcherOperation _updateContextMenuDispatcherOperation;

    private DispatcherOperation _updateContextualTabDispatcherOperation;

    private DialogButtonDescriptionCollection _specificButtonDescriptions;

    /// <summary>
    /// Gets the dialog hostsed rules.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    public DisplayDataModeCollection AllowedDisplayDataModes
    {
      get { return (DisplayDataModeCollection) GetValue(AllowedDisplayDataModesProperty); }
      set { SetValue(AllowedDisplayDataModesProperty, value); }
    }

    /// <summary>
    /// Gets or sets the display data mode of the form.
    /// </summary>
    public DisplayDataMode CurrentDisplayDataMode
    {
      get { return (DisplayDataMode) GetValue(CurrentDisplayDataModeProperty); }
      set { SetValue(CurrentDisplayDataModeProperty, value); }
    }

    /// <summary>
    /// Coercion runs before the new mode is stored. Returning DependencyProperty.UnsetValue rejects
    /// the change, so the form keeps its current mode and the changed callback does not run. The
    /// steps must stay in this order: the focused control's pending edit is pushed to its source
    /// first, recordability is read before the Changing handlers run, and it is compared again only
    /// after they have run.
    /// </summary>
    private static object CoerceCurrentDisplayDataMode(DependencyObject o, object value)
    {
      var form = o as UIFormBase;
      // ReadLocalValue gives DependencyProperty.UnsetValue, not the Text default, while no local
      // value has been set, so handlers can see UnsetValue as the old value on the first change.
      var cancelEvent = new ValueChangingCancelEventArgs(o.ReadLocalValue(CurrentDisplayDataModeProperty), value);
      if (form != null)
      {
        // On est obligé de gérer le cas particulier de changement de l'état de l'enregistrabilité dans 
        // OnCurrentDisplayDataModeChanging lui même parce qu'il arrive que l'événement CurrentDisplayDataModeChanging
        // soit reporté par l'associateur, ce qui laisse la main au DataGrid en cours de validation ...
        // Il faut donc faire cette action dans le callback CoerceCurrentDisplayDataMode
        if (!BindingHelper.UpdateSourceFromFocusedElement())
          return DependencyProperty.UnsetValue;

        // This is read before DisplayDataModeChanging is raised because a handler may change the
        // module's recordability. The value after the handlers is compared with this one below.
        var _module = form.InternalModule as IViewBaseInternal;
        bool _prevRecordable = (_module != null && _module.IsRecordable);
        if (!form.OnDisplayDataModeChanging(cancelEvent))
          return DependencyProperty.UnsetValue;

        // The casts are reached only when _prevRecordable is true, which already means _module is
        // not null. A switch that makes a recordable module non-recordable is refused while the
        // module still has error-level violations on its properties or on itself.
        if (_prevRecordable && !((IViewBaseInternal)_module).IsRecordable &&
                    (((IViewBase) _module).HasPropertiesViolation(BusinessViolationLevel.Error) || ((IViewBase) _module).HasViolation(BusinessViolationLevel.Error)))
          return DependencyProperty.UnsetValue;
      }
      return value;
    }

    /// <summary>
    /// WPF calls this only when the effective value actually changes. A rejected coercion, or
    /// setting the mode the form already has, raises no DisplayDataModeChanged.
    /// </summary>
    private static void OnCurrentDisplayDataModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var form = d as UIFormBase;
      var args = new ValueChangedEventArgs(e.OldValue, e.NewValue);
      if (form != null)
        form.OnDisplayDataModeChanged(args);
    }

    /// <summary>Format save mode.</summary>
    public FormatStateSaveMode FormatStateSaveMode
    {
      get { return (FormatStateSaveMode) GetValue(FormatStateSaveModeProperty); }
      set { SetValue(FormatStateSaveModeProperty, value); }
    }

    /// <summary>Gestionnaire des formats.</summary>
    public UIFormatStateManager FormatStateManager
    {
      get { return _formatStateManager; }
    }

    /// <summary>
    /// Flag to know if there a dialog host showing.
    /// </summary>
    public bool IsDialogShowing
    {
      // Asked of UIManager on every read, never cached.
      get {  return UIManager.Instance.IsDialogShowing(this); }
    }

    internal void RegisterViewKeyGesture(IViewKeyGesture viewKeyGesture)
    {
      viewKeyGestureList.Add(viewKeyGesture);
    }

    internal List<IViewKeyGesture> viewKeyGestureList = new List<IViewKeyGesture>();

    #region Activation

#pragma warning disable 612

    [SuppressMessage ("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
    static UIFormBase()
    {
      NormalWidth = 760;
      NormalHeight = 400;

      // The static constructor registers the properties used by the instance constructor below.
      AllowedDisplayDataModesProperty = DependencyProperty.Register ("AllowedDisplayDataModes", typeof (DisplayDataModeCollection), typeof(UIFormBase),
          new UIPropertyMetadata(null));
      // The default mode is Text. CoerceCurrentDisplayDataMode can refuse any change.
      CurrentDisplayDataModeProperty = DependencyProperty.Register ("CurrentDisplayDataMode", typeof (DisplayDataMode), typeof(UIFormBase),
          new UIPropertyMetadata(Windows.Input.DisplayDataModesAvailablesBase.Text, OnCurrentDisplayDataModeChanged, CoerceCurrentDisplayDataMode));

      ContextMenuSourceProperty = DependencyProperty.Register("ContextMenuSource", typeof(Input.Action), typeof(UIFormBase),
          new UIPropertyMetadata(null));
      ContextToolBarSourceProperty = DependencyProperty.Register("ContextToolBarSource", typeof(ObservableCollection<ToolBarControlActionBase>), typeof(UIFormBase),
          new UIPropertyMetadata(null));
      ContextualTabGroupSourceProperty = DependencyProperty.Register("ContextualTabGroupSource", typeof(ToolBarContextualTabGroupAction), typeof(UIFormBase),
          new UIPropertyMetadata(null, ContextualTabGroupSourcePropertyChanged));
      EffectiveContextualTabGroupProperty = DependencyProperty.Register("EffectiveContextualTabGroup", typeof(ToolBarContextualTabGroupAction), typeof(UIFormBase),
          new UIPropertyMetadata(null));

      var type = typeof(UIFormBase);

      // These share the identity of the properties owned by UIManager and UIFormatStateManager. A
      // value set through either owner is the same property value.
      TitleProperty = UIManager.TitleProperty.AddOwner(type);
      LoadingTimeProperty = UIManager.LoadingTimeProperty.AddOwner(type);
      DefaultDialogHostButtonProperty = UIManager.DefaultDialogHostButtonProperty.AddOwner(type);
      FormatStateSaveModeProperty = UIFormatStateManager.FormatStateSaveModeProperty.AddOwner(type);
      Window.ResizeModeProperty.AddOwner(type);
      // ResizeMode reuses Window's property, with NoResize as the default for forms.
      Window.ResizeModeProperty.OverrideMetadata(type, new PropertyMetadata(ResizeMode.NoResize));
      PresenterProperty = UIManager.PresenterProperty.AddOwner(type);

      // One static handler serves all forms and stays attached for as long as UIManager.Instance
      // lives.
      UIManager.Instance.CurrentFormChanged += Instance_CurrentFormChanged;

      // Cycle keeps Tab navigation inside the form after the last control. ShowDialog switches it
      // to Continue for the duration of the dialog.
      KeyboardNavigation.TabNavigationProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(KeyboardNavigationMode.Cycle));
      if (DesignModeHelper.IsInDesignMode)
      {
        BackgroundProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(ThemeHelper.FindResource("ColorBrush18")));
      }
    }
    
    static void Instance_CurrentFormChanged(object sender, ValueChangedEventArgs e)
    {
      // Only the form that becomes current is refreshed; the previous one gets no call here.
      UIFormBase _newUIFormBase = e.NewValue as UIFormBase;
      if (_newUIFormBase != null)
        _newUIFormBase.UpdateContextualParts();
    }

    private void UpdateContextualParts()
    {
      // The contextual tab is selected only for the current form while no dialog is showing. The
      // context menu and the action data are updated only for forms inside an ItemsSwapper.
      if (this == UIManager.Instance.CurrentForm && !IsDialogShowing)
        SetDelayedSelectionOnFirstContextualTab();

      if (Parent is ItemsSwapper)
      {
        UpdateContextMenu(this);
        if (EffectiveContextualTabGroup != null)
          UpdateDataContextOnActionSources();
      }
    }

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="UIFormBase"/> class.
    /// </summary>
    public UIFormBase()
    {
      _specificButtonDescriptions = new DialogButtonDescriptionCollection();
      _loadStartTime = DateTime.Now;
      // A per-instance id pairs this form's MetricsHelper Start and TrackMetric calls; e.g. the
      // third form created gets 3.
      _globalInstanceId++;
      _instanceId = _globalInstanceId;
      MetricsHelper.Start(GetType(), "Window.UILaunchTime", _instanceId);
      // Active usage starts at construction, stops in OnDeactivated, restarts in OnActivated and
      // is reported in Close.
      MetricsHelper.Start(GetType(), "Window.UIActiveUsageDuration", _instanceId);

      // Input priority is lower than Loaded, Render and DataBind. The launch time is therefore
      // taken after the loading, rendering and binding work queued ahead of it has run.
      Dispatcher.BeginInvoke(new System.Action(() =>
        {
          MetricsHelper.TrackMetric(GetType(), "Window.UILaunchTime", _instanceId);
        }), System.Windows.Threading.DispatcherPriority.Input);

      if (this.Background == null)
        this.Background = Brushes.Transparent;
      FontFamily = FontHelper.ApplicationFont;
      var fontSize = -1.0;
      // Parsed with the current culture, and only positive values apply. For example "14" gives
      // 14, while an empty or invalid string or "0" leaves the inherited size.
      if (double.TryParse(FrameworkResources.Instance.GetString("Parameters.FontSizeString"), out fontSize) && fontSize > 0)
        FontSize = fontSize;

      // Gives every form a non-null menu source from construction on.
      if (ContextMenuSource == null)
        ContextMenuSource = new Input.Action();
      if (DesignModeHelper.IsInDesignMode)
      {
        Height = NormalHeight;
        Width = NormalWidth;
      }
      else
      {
        // The command binding is only added at run time, not in the designer.
        CommandBinding _powerUpCommandBinding = new CommandBinding(DisplayDataMode.ChangeDisplayDataModeCommand,
                                                                   ChangeDisplayDataModeCommand_Executed,
                                                                   ChangeDisplayDataModeCommand_CanExecute);
        CommandBindings.Add(_powerUpCommandBinding);
      }

      // Mise en place du gestionnaire de format
      _formatStateManager = new UIFormatStateManager(this);

      // Eviter les event handler en mode design
      if (!DesignModeHelper.IsInDesignMode)
      {
        // OnClosed removes Loaded, ApplicationInModelChanged and itself; Initialized stays
        // attached.
        Loaded += OnLoaded;
        UIManager.Instance.ApplicationInModelChanged += ApplicationInModelChanged;
        Closed += OnClosed;
        Initialized += OnInitialized;
      }
    }
    
#pragma warning restore 612 
    
    public override void BeginInit()
    {
      if (DesignModeHelper.IsInDesignMode)
      {
        if (!Resources.MergedDictionaries.Contains(ThemeHelper.DesignThemeDictionary))
          Resources.MergedDictionaries.Add(ThemeHelper.DesignThemeDictionary);
        
      }
      base.BeginInit();
    }

    private void OnInitialized(object sender, EventArgs e)
    {
      // The default from IsScrollableDefault applies only when IsScrollable was not set locally,
      // e.g. in XAML. The help key falls back to the type name, such as "OrderForm".
      if (ReadLocalValue(IsScrollableProperty) == DependencyProperty.UnsetValue)
        SetValue(IsScrollableProperty, IsScrollableDefault);

      if (string.IsNullOrEmpty(Help.HelpProvider.GetHelpString(this)))
      {
        Help.HelpProvider.SetHelpString(this, GetType().Name);
      }
    }

    /// <summary>
    /// Extrait les objets dépendants du form
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnClosed(object sender, EventArgs e)
    {
      // On vide toutes les ContextMenu pour éviter les incohérences liées aux FrameworkElement orphelins comme items dans les Actions...
      _lastActiveContextualTab = null;
      if (ContextMenuSource != null && ContextMenuSource.Items != null && ContextMenuSource.Items.Count > 0)
      {
        for (int _index = ContextMenuSource.Items.Count - 1; _index >= 0; _index--)
        {
          ContextMenuSource.Items.RemoveAt(_index);
        }
      }
      
      // Both groups are finalized only when a source exists, the effective group first. Each loses
      // its DataContext binding and its action-manager id.
      if (ContextualTabGroupSource != null)
      {
        if (EffectiveContextualTabGroup != null)
          FinalizeContextualTabGroup(EffectiveContextualTabGroup);
        
        FinalizeContextualTabGroup(ContextualTabGroupSource);
        EffectiveContextualTabGroup = null;
        ContextualTabGroupSource = null;
      }
      // UIManager.Instance outlives the form, so leaving ApplicationInModelChanged subscribed
      // would keep this form reachable after closing.
      Loaded -= OnLoaded;
      UIManager.Instance.ApplicationInModelChanged -= ApplicationInModelChanged;
      Closed -= OnClosed;
      viewKeyGestureList.Clear();

      //HACK : forcer la mise à jour du Context Tab Group en cours si ce dernière doit être unselecter
      //Cas d'un formulaire métier avec un context tab group statique, que l'on ouvre une fenêtre avec un tab group non statique et on ferme la form métier
      //Le tab unselect par défaut est n'est pas appellé
      if (UIManager.Instance.CurrentForm != null && UIManager.Instance.CurrentForm != sender && UIManager.Instance.CurrentForm.EffectiveContextualTabGroup != null)
      {
        UIManager.Instance.CurrentForm.UpdateDataContextOnActionSources();
      }
    }

    private static void FinalizeContextualTabGroup(ToolBarContextualTabGroupAction contextualTabGroupSource)
    {
      if (contextualTabGroupSource != null)
      {
        BindingOperations.ClearBinding(contextualTabGroupSource, FrameworkElement.DataContextProperty);
        contextualTabGroupSource.RemoveIdFromActionManager();
        contextualTabGroupSource.DoFinalize();
      }
    }

    /// <summary>
    /// Callback du changement de mode ApplicationInModel, on met à jour la toolBar
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ApplicationInModelChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      //Seulement si on est en dynamic
      if (!(bool) e.NewValue && UIManager.Instance.CurrentForm == this)
      {
        // Runs only for the current form and only when the mode turns off. The effective group is
        // then rebuilt from ContextualTabGroupSource.
        EffectiveContextualTabGroup = CreateContextualTabGroupSource();
        UpdateContextMenuBinding();
      }
    }


    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      var window = Window.GetWindow(this);

      // The size is released to automatic sizing only for resizable forms hosted directly in an
      // AllRenderedWindow. Forms default to NoResize through the metadata override in the static
      // constructor.
      if (ResizeMode != ResizeMode.NoResize)
      {
        if (!(Parent is ItemsSwapper))
        {
          var _Form = window as AllRenderedWindow;
          if (_Form != null) _Form.BindingsOnSizeDone += UIFormBase_BindingsOnSizeDone;
        }
      }
      // A group that already existed, as on a repeated Loaded, also needs its action data pushed
      // again. A newly created one only gets its DataContext through
      // CreateContextualTabGroupSource and UpdateContextMenuBinding.
      bool _EffAssigned = true;
      if (EffectiveContextualTabGroup == null)
      {
        EffectiveContextualTabGroup = CreateContextualTabGroupSource();
        _EffAssigned = false;
      }
      UpdateContextMenuBinding();
      if ( _EffAssigned)
        UpdateDataContextOnActionSources();
      
      UpdateVisualDisplayDataMode();

      // Deferred to Loaded priority so focus moves once the tree has loaded. Focus goes to the
      // first element only when the window is active and focus is not already inside. In addition,
      // either no dialog may be showing or the dialog may have no default result.
      Dispatcher.BeginInvoke(new System.Action(() =>
        {
          if (window != null && window.IsActive && !IsKeyboardFocusWithin)
            if (!IsDialogShowing || DefaultResult == DialogHostFlags.None)
              MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
        }), System.Windows.Threading.DispatcherPriority.Loaded);

      if (ShowLoadingTime)
        SetLoadingTime();

      if (window != null)
      {
        var ribbon = Media.ExtendedVisualTreeHelper.GetChildByType(typeof (ExtendedRibbon), window) as ExtendedRibbon;
        if (ribbon != null && ribbon.IsOpen)
          ribbon.IsOpen = false;
      }
    }

    /// <summary>
    /// called (before OnGotFocus) when the form, or something within the form, receives 
    /// keyboard focus. But event if form or inner element is focused, this method is call so much time as key down event
    /// After or before OnMouseUp to change selected tab, according where the UIFormBase is, in parent != null or parent == null
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
    {
      base.OnPreviewMouseDown(e);
      // Every mouse press asks for a tab selection; SetDelayedSelectionOnFirstContextualTab merges
      // repeated requests.
      SetDelayedSelectionOnFirstContextualTab();
    }

    /// <summary>
    /// called (before OnGotFocus) when the form, or something within the form, receives 
    /// keyboard focus. But event if form or inner element is focused, this method is call so much time as key down event
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
      base.OnPreviewKeyDown(e);
      // Only Tab triggers the selection, not other keys.
      if (e.Key == Key.Tab)
        SetDelayedSelectionOnFirstContextualTab();
    }

    protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
    {
      base.OnPreviewGotKeyboardFocus(e);
      // c'est utilisé lors du Close avec Alt + F4 qui passe par cette méthode sur KeyDown
      if ((!e.Handled) && (!IsKeyboardFocusWithin)) 
      {
        // Only applies when focus enters the form from outside. If the form may force validation
        // of the active form and that validation fails, the focus change is marked handled so
        // focus does not move in.
        bool canForceValidationActiveForm = (bool)GetValue(ValidationScopeManager.CanForceValidationActiveFormProperty);
        e.Handled = canForceValidationActiveForm && ! ValidationScopeManager.CheckValidationScope(this);
      }

      // Only the latest focus change updates the menu, because a pending update is aborted before
      // a new one is queued. The operation clears its own field first, so a focus change during
      // the update queues a fresh one.
      if (_updateContextMenuDispatcherOperation != null)
        _updateContextMenuDispatcherOperation.Abort();

      _updateContextMenuDispatcherOperation = Dispatcher.BeginInvoke(new System.Action(() =>
        {
          _updateContextMenuDispatcherOperation = null ;//HACK les items peuvent etre mis à jour sur Executed de la commande du menu. Idéalement il faudrait gérer l'id de l'ObjectAction ...
          if (Parent is ItemsSwapper) UpdateContextMenu(e.OriginalSource as FrameworkElement);
        }));
    }

    /// <summary>
    /// called when the KeyboardFocus property becomes true or false, that is,
    /// when the focus moves into or out of the current (top) element.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
    {
      base.OnIsKeyboardFocusWithinChanged(e);
      if ((bool) e.NewValue)
      {
        // c'est utilisé lors du Close avec Alt + F4 
        ValidationScopeManager.SetActiveForm(this, this);
      }
    }

    #region DialogResult

    private DialogResult _dialogResult = DialogResult.None;
    
    #endregion

    #region Size

    private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      // Après avoir changé la taille de la window, on remet à double.NAN la taille de la grille
      // afin que quand la grille fait les calculs ou le resize lui-même, il ne prenne pas les
      // valeurs écrites en dur dans le code
      Height = double.NaN;
      Width = double.NaN;
      // One-shot handler that detaches after the first resize, so later sizes are left to layout.
      var window = Window.GetWindow(this);
      if (window != null)
        window.SizeChanged -= Window_SizeChanged;
    }

    /// <summary>
    /// Runs once, after the window's bindings have set the initial size. It then waits for the
    /// first window resize to release the fixed Width and Height.
    /// </summary>
    private void UIFormBase_BindingsOnSizeDone(object sender, RoutedEventArgs e)
    {
      var window = Window.GetWindow(this);
      if (window != null)
      {
        window.SizeChanged += Window_SizeChanged;
        var _Form = window as AllRenderedWindow;
        if (_Form != null)
          _Form.BindingsOnSizeDone -= UIFormBase_BindingsOnSizeDone;
      }
    }

    #endregion

    #region Affichage modal ou non

    /// <summary>Shows the form.
    /// </summary>
    public void Show()
    {
      Show(null);
    }

    /// <summary>
    /// Shows the form.
    /// </summary>
    /// <param name="param">Param</param>
    public void Show(object param)
    {
      // Does nothing when validation of the active form fails, and unlike ShowDialog gives the
      // caller no sign of it.
      if (ValidationScopeManager.CheckValidationScope(this))
      {
        UpdateContextMenuBinding();
        var internalModule = InternalModule as IUIModuleInternal;
        if (internalModule != null)
          internalModule.RegisterUserInterface(this);
        UIManager.Show(this, param);
      }
    }

    #region Evenement SetParam

    /// <summary>
    /// Attache ou détache un nouveau delegate à l'événement SetParam.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public event EventHandler<ParamChangeEventArgs> PrepareParamChanged;

    /// <summary>
    /// Attache ou détache un nouveau delegate à l'événement SetParam.
    /// </summary>
    public event EventHandler<ParamChangeEventArgs> ParamChanged;

    public void SetParam(object param)
    {
      // PrepareParamChanged is always raised synchronously. ParamChanged is raised at once on a
      // loaded form; otherwise it is queued at Loaded priority on the calling thread's dispatcher,
      // with the same args object.
      var _args = new ParamChangeEventArgs(param);
      // Evènement PrepareParamChanged utilisé dans INativeAware pour le passage d'argument au lancement de la form
      // On le conserve dans le cas le délai du ParamChanged ne suffit pas
      // On n'utilise quasiment jamais cet envent avec ParamDispatcherOperationManager car il s'agit des ChildForm d'un WizardForm qui on besoin d'etre mise à jour
      // avant le lancement de la form
      if (PrepareParamChanged != null)
        PrepareParamChanged(this, _args);

      // Comme on l'indique dans la doc, la form séléctionnée doit s'abonner à l'événement avec l'Dispatcher.Background
      // Sauf si le raz est fait dans un 2ème temps ...
      if (ParamChanged != null)
      {
        if (IsLoaded)
          ParamChanged(this, _args);
        else
          Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => ParamChanged(this, _args)),
                                                   System.Windows.Threading.DispatcherPriority.Loaded);
      }
    }

    #endregion

    /// <summary>
    /// Shows the form as a modal dialog box.
    /// </summary>
    /// <returns>The <see cref="DialogResult"/> so the modal result of the dialog.</returns>
    public DialogResult ShowDialog()
    {
      return ShowDialog(null, DefaultDialogHostButton);
    }
    /// <summary>
    /// Shows the form as a modal dialog box.
    /// </summary>
    /// <param name="canForceValidationActiveForm">Déclenche ou non la validation de la form précédente</param>
    /// <returns>The <see cref="DialogResult"/> so the modal result of the dialog.</returns>
    public DialogResult ShowDialog(bool canForceValidationActiveForm)
    {
      return ShowDialog(canForceValidationActiveForm, null, DefaultDialogHostButton);
    }

    /// <summary>
    /// Shows the form as a modal dialog box.
    /// </summary>
    /// <param name="param">Param.</param>
    /// <returns>The <see cref="DialogResult"/> so the modal result of the dialog.</returns>
    public DialogResult ShowDialog(object param)
    {
      return ShowDialog(param, DefaultDialogHostButton);
    }

    /// <summary>
    /// Shows the form as a modal dialog box.
    /// </summary>
    /// <param name="canForceValidationActiveForm">Déclenche ou non la validation de la form précédente</param>
    /// <param name="param">Param.</param>
    /// <returns>The <see cref="DialogResult"/> so the modal result of the dialog.</returns>
    public DialogResult ShowDialog(bool canForceValidationActiveForm, object param)
    {
      return ShowDialog(canForceValidationActiveForm, param, DefaultDialogHostButton);
    }

    /// <summary>
    /// Shows the form as a modal dialog box.
    /// </summary>
    /// <param name="buttons">The <see cref="DialogHostButton"/> so the button(s) showed on the dialog.</param>
    /// <returns>The <see cref="DialogResult"/> so the modal result of the dialog.</returns>
    public DialogResult ShowDialog(DialogHostButton buttons)
    {
      return ShowDialog(null, buttons);
    }
    /// <summary>
    /// Shows the form as a modal dialog box.
    /// </summary>
    /// <param name="canForceValidationActiveForm">Déclenche ou non la validation de la form précédente</param>
    /// <param name="buttons">The <see cref="DialogHostButton"/> so the button(s) showed on the dialog.</param>
    /// <returns>The <see cref="DialogResult"/> so the modal result of the dialog.</returns>
    public DialogResult ShowDialog(bool canForceValidationActiveForm, DialogHostButton buttons)
    {
      return ShowDialog(canForceValidationActiveForm, null, buttons);
    }

    /// <summary>
    /// Shows the form as a modal dialog box.
    /// </summary>
    /// <param name="param">Param.</param>
    /// <param name="buttons">The <see cref="DialogHostButton"/> so the button(s) showed on the dialog.</param>
    /// <returns>The <see cref="DialogResult"/> so the modal result of the dialog.</returns>
    public DialogResult ShowDialog(object param, DialogHostButton buttons)
    {
      return ShowDialog(true, param, buttons);
    }

    /// <summary>
    /// Shows the form as a modal dialog box.
    /// </summary>
    /// <param name="canForceValidationActiveForm">Déclenche ou non la validation de la form précédente</param>
    /// <param name="param">Param.</param>
    /// <param name="buttons">The <see cref="DialogHostButton"/> so the button(s) showed on the dialog.</param>
    /// <returns>The <see cref="DialogResult"/> so the modal result of the dialog.</returns>
    public DialogResult ShowDialog(bool canForceValidationActiveForm, object param, DialogHostButton buttons)
    {
      // Returns None without showing anything when validation of the active form fails.
      // CallFromNativeWorld reports None as "1".
      if (canForceValidationActiveForm && !ValidationScopeManager.CheckValidationScope(this))
        return DialogResult.None; // case ou on n'a pas passé la validation
      // Tab navigation is switched to Continue while the dialog is up. The previous mode is
      // restored in the finally block, even when showing throws.
      var tabNav = KeyboardNavigation.GetTabNavigation(this);
      KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.Continue);

      var internalModule = InternalModule as IUIModuleInternal;
      var res = DialogResult.None;

      try {
        if (internalModule != null)
          internalModule.RegisterUserInterface(this);
        res = UIManager.ShowDialog(this, param, buttons, canForceValidationActiveForm);
      } finally {

        // The nested finally makes sure the quit message is posted even if unregistering or
        // restoring navigation throws. PostQuitMessage puts WM_QUIT in the calling thread's queue,
        // which ends its message loop once the native host has started terminating.
        try {
          if (internalModule != null)
            internalModule.UnregisterUserInterface(this);
          KeyboardNavigation.SetTabNavigation(this, tabNav);
        } finally {
          if (ApplicationBase.NativeTerminateStarted)
            NativeMethods.PostQuitMessage(0);
        }
      }
      return res;
    }

    #endregion

    #region Focus

    private void RestoreFocus(UIFormBase initialForm)
    {
      var _Data = initialForm.GetValue(UIFocusManager.RestoreContextProperty) as Controls.Internal.FocusManagerContextCollection;
      
      if (_Data != null)
      {
        UIFocusManager.RestoreFocus(_Data, initialForm);
        //on supprime le contexte stocke pour que la form ne reprenne pas le focus
        SetValue(UIFocusManager.RestoreContextProperty, null);
      }
    }

    #endregion

    #region Close

    /// <summary>
    /// Close the form.
    /// </summary>
    /// <returns><b>true</b> if form has been closed or <b>false</b> if form wasn't closed (action aborted by developer).</returns>
    public bool Close()
    {
      // The steps run in a fixed order. Closing can cancel; the format state is saved; Closed runs
      // the OnClosed cleanup; UIManager removes the form; the module forgets it; validation drops
      // it; AfterClosed runs; the usage metric is reported. Returns false only when Closing
      // cancels.
      var _CloseForm = new CancelEventArgs(false);
      OnClosing(_CloseForm);
      if (_CloseForm.Cancel)
        return false;

      var window = Window.GetWindow(this);
      if (window != null)
        window.SizeChanged -= Window_SizeChanged;

      // Sauvegarde du format de la form avant de vérifier si on peut fermer le module
      // Evite les pbs comme lors de la fermeture de la dernière child
      // A l'intérieur d'un Wizard qui entraine la fermeture du module
      UIModuleManager.SaveFormatStateCommand.Execute(this);

      // OnClosed unsubscribes itself. A second Close still raises Closed to the other handlers but
      // does not repeat the cleanup.
      if (Closed != null)
        Closed(this, EventArgs.Empty);

      // On utilise l'UIManager pour la fermeture de le form en passant soit par le TaskBarItemsSource soit par la closed window
      UIManager.Close(this);

      
      var internalModule = InternalModule as IUIModuleInternal;
      if (internalModule != null)
        internalModule.UnregisterUserInterface(this);

      //Suppression de la validation 
      if (this.Equals(ValidationScopeManager.Instance.ActiveForm))
        ValidationScopeManager.SetActiveForm(this, null);

      // On utilise un event "AfterClosed" pour permettre d'utiliser et exploiter les event handlers
      // de la form qui se ferme (anciennement c'était un event handler listant des form restantes dans UIManager.Forms)
      if (AfterClosed != null)
        AfterClosed(this, EventArgs.Empty);

      MetricsHelper.TrackMetric(GetType(), "Window.UIActiveUsageDuration", _instanceId);
      return true;
    }

    /// <summary>
    /// Raises the <see cref="Closing"/> event.
    /// </summary>
    /// <param name="e">The event args</param>
    public virtual void OnClosing(CancelEventArgs e)
    {
      // With no Closing handlers, the focused control's pending edit is committed here, and a
      // failed commit cancels the close. With handlers attached, no commit is made here and the
      // decision is theirs.
      if (Closing != null)
        Closing(this, e);
      else
        e.Cancel = ! BindingHelper.UpdateSourceFromFocusedElement();
    }

    /// <summary>
    /// Occurs just before the form is closed.
    /// </summary>
    public event CancelEventHandler Closing;

    /// <summary>
    /// Occurs when the form is closed.
    /// </summary>
    public event EventHandler Closed;

    /// <summary>
    /// Se déclenche juste après la fermeture de la Form, on a pas géré le dispose car on a pas le bon flux si on devait le faire
    /// J'ai donc mis un event 
    /// Occurs when the form is closed.
    /// </summary>
    public event EventHandler AfterClosed;

    #endregion

    #region Evenement Activated 

    /// <summary>
    /// Occurs when the form becomes active.
    /// </summary>
    public event EventHandler Activated;

    /// <summary>
    /// Raises the <see cref="Activated"/> event.
    /// </summary>
    public void OnActivated()
    {
      // Restarts the usage timer that OnDeactivated stopped.
      MetricsHelper.Start(GetType(), "Window.UIActiveUsageDuration", _instanceId);
      RaiseActivated();
      UpdateVisualDisplayDataMode();
    }

    /// <summary>
    /// Raises the <see cref="Activated"/> event.
    /// </summary>
    private void RaiseActivated()
    {
      if (Activated != null)
        Activated(this, new EventArgs());
    }

    #endregion

    #region Evenement Deactivated
    /// <summary>
    /// Occurs when the form is deactivated.
    /// </summary>
    public event EventHandler Deactivated;

    /// <summary>
    /// Raises the <see cref="Deactivated"/> event.
    /// </summary>
    public void OnDeactivated()
    {
      MetricsHelper.Stop(GetType(), "Window.UIActiveUsageDuration", _instanceId);
      RaiseDeactivated();
    }

    /// <summary>
    /// Raises the <see cref="Deactivated"/> event.
    /// </summary>
    private void RaiseDeactivated()
    {
      if (Deactivated != null)
        Deactivated(this, new EventArgs());
    } 
    #endregion

    #region ContextualTabGroupSource

    /// <summary>
    /// Only the first contextual tab group of the ribbon is considered. The order of preference is:
    /// a visible tab already selected in the source, then the remembered last active ribbon tab if
    /// it is still visible, then the first visible tab. When no tab is visible and nothing was
    /// remembered, the selection is left as it is.
    /// </summary>
    internal void SetSelectionOnFirstContextualTab(ExtendedRibbon ribbon)
    {
      if (ribbon != null)
      {
        if (ribbon.ContextualTabGroups != null && ribbon.ContextualTabGroups.Count > 0 && ribbon.ContextualTabGroups[0] != null
            && ribbon.ContextualTabGroups[0].Tabs.Count > 0)
        {
          // On récupère l'index de la première tab visible

          var firstVisibleIndex = -1;
          var selectedIndex = -1;
          // The loop is bounded by the ribbon's tab count but reads ContextualTabGroupSource.Tabs
          // at the same index. This holds only while the effective group has one tab per source
          // tab.
          for (int i = 0; i < ribbon.ContextualTabGroups[0].Tabs.Count; i++)
          {
            //Si la tab est visible
            if (ContextualTabGroupSource.Tabs[i].Visibility == Visibility.Visible)
            {
              if (firstVisibleIndex == -1)
                firstVisibleIndex = i;

              //Si la tab est visible et elle est selectionnée on la récupère
              if (ContextualTabGroupSource.Tabs[i].IsSelected)
              {
                selectedIndex = i;
                break;
              }
            }
          }

          //Si on a déjà une tab select on l'affiche
          if (selectedIndex >= 0)
          {
            ribbon.ContextualTabGroups[0].Tabs[selectedIndex].IsSelected = true;
          }
          //Sinon si on a une tab lastSelect
          else if (_lastActiveContextualTab != null && _lastActiveContextualTab.Visibility == Visibility.Visible)
          {
            _lastActiveContextualTab.IsSelected = true;
          } //Sinon on select la première tab de la form
          else if (firstVisibleIndex >= 0)
          {
            ribbon.ContextualTabGroups[0].Tabs[firstVisibleIndex].IsSelected = true;
          }
        }
      }
    }

    internal void SetSelectionOnFirstContextualTab()
    {
      // Only the current form with a contextual source and no dialog showing selects a tab. The
      // ribbon is looked for in the window that contains the form.
      if (! IsDialogShowing && Equals(UIManager.Instance.CurrentForm))
      {
        if (ContextualTabGroupSource != null)
        {
          Window window = Media.ExtendedVisualTreeHelper.GetParentByType<Window>(this);
          var ribbon = Media.ExtendedVisualTreeHelper.GetChildByType(typeof (ExtendedRibbon), window) as ExtendedRibbon;
          SetSelectionOnFirstContextualTab(ribbon);
        }
      }
    }

    public void SetDelayedSelectionOnFirstContextualTab()
    {
      // At most one selection is pending; requests made before it runs are dropped. Background
      // priority lets input, layout and rendering go first. The field is cleared before the
      // selection runs, so a request made during it is queued anew.
      if (! IsDialogShowing && _updateContextualTabDispatcherOperation == null)
      {
        _updateContextualTabDispatcherOperation = Dispatcher.BeginInvoke(new System.Action(
          () =>
            {
              _updateContextualTabDispatcherOperation = null ;//HACK les items peuvent etre mis à jour sur Executed de la commande du menu. Idéalement il faudrait gérer l'id de l'ObjectAction ...
              SetSelectionOnFirstContextualTab();
            }), System.Windows.Threading.DispatcherPriority.Background);
      }
    }

    #endregion 
      
    #region Temps de chargement

    private void SetLoadingTime()
    {
      // Computed once per instance, from construction until the Input-priority operation runs;
      // e.g. 1.23456 s shows as "1.235 sec". OnLoaded and the InternalModule setter both call
      // this, and the flag keeps the first call.
      if ( ! _isLoadingTimeComputed)
      {

        Dispatcher.CurrentDispatcher.BeginInvoke(new Action<DateTime>((startTime) => 
          LoadingTime = string.Format(CultureInfo.InvariantCulture,"{0} sec", DateTime.Now.Subtract(startTime).TotalSeconds.ToString("0.000", CultureInfo.InvariantCulture))
        ),System.Windows.Threading.DispatcherPriority.Input,new object[] { _loadStartTime });
        _isLoadingTimeComputed = true;
      }
    }

    /// <summary>
    /// Gets or sets the loading time of the form.
    /// </summary>
    public string LoadingTime
    {
      get { return (string) GetValue(LoadingTimeProperty); }
      set { SetValue(LoadingTimeProperty, value); }
    }

    /// <summary>
    /// Gets the visibility of the loading time.
    /// </summary>
    public Visibility LoadingTimeVisibility
    {
      get
      {
        // Not change-notified; it reflects the flag at the moment it is read.
        if (!(bool) GetValue(UIManager.IsComputeFormLoadingTimeProperty))
          return Visibility.Collapsed;
        return Visibility.Visible;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the loading time is computed.
    /// </summary>
    public bool ShowLoadingTime
    {
      get { return (bool) GetValue(UIManager.IsComputeFormLoadingTimeProperty); }
      set { SetValue(UIManager.IsComputeFormLoadingTimeProperty, value); }
    }

    #endregion

    #region Ribbon ContextMenu

    /// <summary>
    /// Identifies the ContextMenuSource dependency property.
    /// </summary>
    public static readonly DependencyProperty ContextMenuSourceProperty;
    /// <summary>
    /// Identifies the ContextToolBarSource dependency property.
    /// </summary>
    public static readonly DependencyProperty ContextToolBarSourceProperty;
    /// <summary>
    /// Identifies the ContextualTabGroupSource dependency property.
    /// </summary>
    public static readonly DependencyProperty ContextualTabGroupSourceProperty;
    /// <summary>
    /// Identifies the EffectiveContextualTabGroupSource dependency property.
    /// </summary>
    public static readonly DependencyProperty EffectiveContextualTabGroupProperty;

    /// <summary>
    /// Gets the context menu source
    /// </summary>
    public Input.Action ContextMenuSource
    {
      get { return (Input.Action) GetValue(ContextMenuSourceProperty); }
      set { SetValue(ContextMenuSourceProperty, value); }
    }

    /// <summary>
    /// Gets the Context toolbar source.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    public ObservableCollection<ToolBarControlActionBase> ContextToolBarSource
    {
      get { return (ObservableCollection<ToolBarControlActionBase>) GetValue(ContextToolBarSourceProperty); }
      set { SetValue(ContextToolBarSourceProperty, value); }
    }

    /// <summary>
    /// Gets the Context toolbar source.
    /// </summary>
    public ToolBarContextualTabGroupAction ContextualTabGroupSource
    {
      get { return (ToolBarContextualTabGroupAction) GetValue(ContextualTabGroupSourceProperty); }
      set { SetValue(ContextualTabGroupSourceProperty, value); }
    }

    private static void ContextualTabGroupSourcePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Moves the SelectionChanged subscription from the old group to the new one. A new group
      // still on the default resource context takes the form's context. The tab ids are then
      // stamped again.
      var source = sender as UIFormBase;

      var newValue = e.NewValue as ToolBarContextualTabGroupAction;
      if (newValue != null)
      {
        newValue.SelectionChanged += source.toolBarContextualTabGroupAction_SelectionChanged;
        if (LocalizedResourceManager.GetResourceContext(newValue) == (string) LocalizedResourceManager.ResourceContextProperty.DefaultMetadata.DefaultValue)
          LocalizedResourceManager.SetResourceContext(newValue, LocalizedResourceManager.GetResourceContext(source));
      }

      var oldValue = e.OldValue as ToolBarContextualTabGroupAction;
      if (oldValue != null)
        oldValue.SelectionChanged -= source.toolBarContextualTabGroupAction_SelectionChanged;

      source.SetToolBarIDToSource(newValue);
    }

    /// <summary>
    /// Keeps _lastActiveContextualTab on the ribbon tab at the same index as the selected source
    /// tab, so the selection can return to it later. It is cleared when the ribbon has no tab at
    /// that index. Only the first selected tab counts.
    /// </summary>
    private void toolBarContextualTabGroupAction_SelectionChanged(object sender, EventArgs e)
    {
      //Car il est appelé au moment de la création de la form
      if (! IsLoaded)
        return;

      //On parcours les tabs du toolBarContextualTabGroupAction afin de déterminer la tab à mettre à jour
      for (int i = 0; i < ContextualTabGroupSource.Tabs.Count; i++)
      {
        ToolBarTabAction _Tab = ContextualTabGroupSource.Tabs[i];
        if (_Tab.IsSelected)
        {
          var window = Media.ExtendedVisualTreeHelper.GetParentByType<Window>(this);
          var ribbon = Media.ExtendedVisualTreeHelper.GetChildByType(typeof (ExtendedRibbon), window) as ExtendedRibbon;

          //Si on a trouvé un ribbon avec un context et que les tabs du ribbons comportent l'index de la tab select
          if (ribbon != null && ribbon.ContextualTabGroups != null && ribbon.ContextualTabGroups.Count > 0 && ribbon.ContextualTabGroups[0].Tabs != null && ribbon.ContextualTabGroups[0].Tabs.Count > i)
          {
            _lastActiveContextualTab = ribbon.ContextualTabGroups[0].Tabs[i];
          }
          else
          {
            _lastActiveContextualTab = null;
          }
          
          break;
        }
      }
    }

    internal void SetToolBarIDToSource(ToolBarContextualTabGroupAction toolBarContextualTabGroupAction)
    {
      if (toolBarContextualTabGroupAction != null && toolBarContextualTabGroupAction.Tabs != null &&
        toolBarContextualTabGroupAction.Tabs.Count > 0)
      {
        //On génère un ID unique pour les tabs en fonction de l'index dans le ContextTabGroup a UIFomr pour éviter des doublons avec des wizard
        for (int i = 0; i < ContextualTabGroupSource.Tabs.Count; i++)
        {
          // Ids have the form "ContextualTab_{index}_{full type name}_{hash}", e.g.
          // "ContextualTab_0_Shop.OrderForm_43942917" for the first tab.
          // CreateContextualTabGroupSource builds the same string for the same index, so tab i of
          // the source and tab i of the effective group carry the same id; change both formats
          // together. The hash keeps two instances of one form type apart, such as wizard pages.
          // The loop count is read from ContextualTabGroupSource while the argument is indexed, so
          // the argument is expected to be that same group, as the property-changed callback
          // passes it.
          string _toolBarActionId = "ContextualTab_" + i + "_" + GetType() + "_" + GetHashCode();
          toolBarContextualTabGroupAction.Tabs[i].ToolBarActionId = _toolBarActionId;
        }
      }
    }

    /// <summary>
    /// Gets the Effective Context toolbar source.
    /// </summary>
    public ToolBarContextualTabGroupAction EffectiveContextualTabGroup
    {
      get { return (ToolBarContextualTabGroupAction) GetValue(EffectiveContextualTabGroupProperty); }
      set { SetValue(EffectiveContextualTabGroupProperty, value); }
    }

    /// <summary>
    /// Create the effective group Used.
    /// </summary>
    /// <returns></returns>
    public ToolBarContextualTabGroupAction CreateContextualTabGroupSource()
    {
      //Si on a pas de source ou que l'on a un context tab group vide 
      if ((ContextualTabGroupSource == null) || (!ContextualTabGroupSource.HasTabs) ||
          ContextualTabGroupSource.Tabs.Count == 0)
        return null;

      // Returns null when there is no source or the source has no tabs. The header stays bound to
      // the source. The id includes Name, which may be empty.
      var effectiveContextualTabGroup = new ToolBarContextualTabGroupAction();
      effectiveContextualTabGroup.ToolBarActionId =
          string.Format(CultureInfo.InvariantCulture, "ContextualTabForSource_{0}_{1}", Name, GetHashCode());

      var _BindingPropertyName = new Binding("Header");
      _BindingPropertyName.Source = ContextualTabGroupSource;
      BindingOperations.SetBinding(effectiveContextualTabGroup,ActionBase.HeaderProperty,_BindingPropertyName);

      effectiveContextualTabGroup.UseFormInDataContext = ContextualTabGroupSource.UseFormInDataContext;

      // One placeholder tab per source tab, in the same order. Indexes in the ribbon's contextual
      // group then line up with indexes in ContextualTabGroupSource, and the tab-selection code
      // relies on that.
      for (int i = 0; i < ContextualTabGroupSource.Tabs.Count; i++)
      {
        var _TabActionSource =  new ToolBarTabActionSource()
        {
            ToolBarActionId = "ContextualTab_" + i + "_" + GetType() + "_" + GetHashCode()
        };
        effectiveContextualTabGroup.Tabs.Add(_TabActionSource);
      }
      FillDataContext(effectiveContextualTabGroup);

      return effectiveContextualTabGroup;
    }

    private void FillDataContext(ToolBarContextualTabGroupAction toolBarContextualTabGroupAction)
    {
      // With UseFormInDataContext the group gets the form itself as a fixed DataContext. Otherwise
      // a binding follows the form's DataContext, and FinalizeContextualTabGroup clears that
      // binding. Tab and group wrappers are then unwrapped, and the first
      // ToolBarDisplayDataModeAction found becomes DisplayDataModeAction. The search stops there;
      // when none exists, the previous DisplayDataModeAction is kept.
      if (toolBarContextualTabGroupAction.UseFormInDataContext)
      {
        toolBarContextualTabGroupAction.SetValue(FrameworkElement.DataContextProperty, this);
      }
      else
      {

        Binding _formBinding = new Binding(FrameworkElement.DataContextProperty.Name);
        _formBinding.Source = this;
        BindingOperations.SetBinding(toolBarContextualTabGroupAction, FrameworkElement.DataContextProperty, _formBinding);

      }
      
      foreach (ToolBarTabAction _ToolBarTabAction in toolBarContextualTabGroupAction.Tabs)
      {
        ToolBarTabAction _ToolBarTab = _ToolBarTabAction;
        var _TabActionSource = _ToolBarTabAction as ToolBarTabActionSource;
        if (_TabActionSource != null)
          _ToolBarTab = _TabActionSource.Child;

        foreach (var _ToolBarGroupAction in _ToolBarTab.Groups)
        {
          ToolBarGroupAction _ToolBarGroup = _ToolBarGroupAction;
          var _ToolBarGroupActionSource = _ToolBarGroupAction as ToolBarGroupActionSource;
          if (_ToolBarGroupActionSource != null)
            _ToolBarGroup = _ToolBarGroupActionSource.Child;

          var _ToolBarDisplayDataMode = _ToolBarGroup as ToolBarDisplayDataModeAction;
          if (_ToolBarDisplayDataMode != null)
          {
            DisplayDataModeAction = _ToolBarDisplayDataMode;
            DisplayDataModeAction.CurrentForm = this;
            return;
          }
        }
      }
    }

    /// <summary>
    /// Gets the Effective Context toolbar source.
    /// </summary>
    public ToolBarDisplayDataModeAction DisplayDataModeAction { get; set; }

    public virtual void UpdateContextMenuBinding()
    {
      // Only the current form publishes its menu to UIManager. A form on the secondary side of a
      // floating swapper panel publishes null instead, and a form that is not current leaves the
      // shared source untouched. The effective tab group's DataContext is refreshed in every case.
      var _Parent = Parent as ItemsSwapper;
      if (ContextMenuSource != UIManager.Instance.ContextMenuSource && 
        UIManager.Instance.CurrentForm == this)
      {
        if (_Parent != null && _Parent.Mode == SwapperMode.FloatingPanel && DoubleSelector.GetSelector(this) == SwapperSelector.Secondary)
          UIManager.Instance.ContextMenuSource = null;
        else
          UIManager.Instance.ContextMenuSource = ContextMenuSource;
      }
      if (EffectiveContextualTabGroup != null)
      {
        FillDataContext(EffectiveContextualTabGroup);
      }
    }
    

    /// <summary>
    /// Update data contex on action source after dataContext has change
    /// </summary>
    private void UpdateDataContextOnActionSources()
    {
      // The caller must make sure EffectiveContextualTabGroup is not null. Values are set directly
      // rather than bound, so a later change of the form's DataContext is not followed until this
      // runs again. The display-data-mode group always receives the form itself, whatever
      // UseFormInDataContext says.
      var _Data = DataContext;
      if (EffectiveContextualTabGroup.UseFormInDataContext)
      {
        _Data = this;
      }
      foreach (ToolBarTabAction _ToolBarTabAction in EffectiveContextualTabGroup.Tabs)
      {
        var _TabActionSource = _ToolBarTabAction as ToolBarTabActionSource;
        if (_TabActionSource != null && _TabActionSource.Child != null)
        {
          foreach (var _ToolBarGroupAction in _TabActionSource.Child.Groups)
          {
            var _ToolBarGroupActionSource = _ToolBarGroupAction as ToolBarGroupActionSource;
            if (_ToolBarGroupActionSource != null)
            {
              if (_ToolBarGroupActionSource.Child != null)
              {
                _ToolBarGroupActionSource.Child.SetValue(FrameworkElement.DataContextProperty, _Data);
              }
            }
            else
            {
              // Cas spécial du mode d'affichage
              var _ToolBarDisplayDataModeActionSource = _ToolBarGroupAction as ToolBarDisplayDataModeAction;
              if (_ToolBarDisplayDataModeActionSource != null)
              {
                _ToolBarDisplayDataModeActionSource.SetValue(FrameworkElement.DataContextProperty, this);
              }
              else if (_ToolBarGroupAction != null)
              {
                // Dans les autres cas on remplit bien le DataContext
                foreach (var _ControlActionSourceBase in _ToolBarGroupAction.Controls)
                {
                  var _ControlActionSource = _ControlActionSourceBase as ToolBarControlActionSource;
                  if (_ControlActionSource != null && _ControlActionSource.Child != null)
                    _ControlActionSource.Child.SetValue(FrameworkElement.DataContextProperty, _Data);
                }
              }
            }
          }
        }
      }
    }

    #endregion

    #region Titre

    /// <summary>
    /// Gets or sets the title of the form.
    /// </summary>
    public string Title
    {
      get { return (string) GetValue(TitleProperty); }
      set { SetValue(TitleProperty, value); }
    }

    /// <summary>
    /// Gets or sets the presenter of the form.
    /// </summary>
    public UIPresenterBase Presenter
    {
      get { return (UIPresenterBase) GetValue(PresenterProperty); }
      set { SetValue(PresenterProperty, value); }
    }

    #region Buttons

    /// <summary>
    /// Gets or sets the dialog hosts button to display when ShowDialog method 
    /// is called. It's a default value.
    /// </summary>
    public DialogHostButton DefaultDialogHostButton
    {
      get { return (DialogHostButton) GetValue(DefaultDialogHostButtonProperty); }
      set { SetValue(DefaultDialogHostButtonProperty, value); }
    }

    /// <summary>
    /// Gets or sets the specifics button descriptions for the dialog box.
    /// </summary>
    public DialogButtonDescriptionCollection SpecificButtonDescriptions
    {
      get
      {
        // Never returns null.
        if (_specificButtonDescriptions == null)
          _specificButtonDescriptions = new DialogButtonDescriptionCollection();

        return _specificButtonDescriptions;
      }
    }

    /// <summary>
    /// Gets a value indicating whether custom button (1, 2, 3) is enabled.
    /// Only one is require. If one of them return True then the custom button area is showed.
    /// Called when specifics button descriptions are set.
    /// </summary>
    /// <param name="button">The button to check</param>
    /// <returns>True if wanting to show 1, 2 or 3 custom button</returns>
    internal bool OnCustomButtonCanExecute(DialogHostFlags button)
    {
      return OnCustomButtonCanExecuteOverride(button);
    }

    protected virtual bool OnCustomButtonCanExecuteOverride(DialogHostFlags button)
    {
      return true;
    }

    /// <summary>
    /// Gets or sets the result of the dialog box.
    /// </summary>
    public DialogResult DialogResult
    {
      get { return _dialogResult; }
      set
      {
        // Pushed to the enclosing DialogHost only on a change; setting the same value again does
        // nothing.
        if (_dialogResult != value)
        {
          _dialogResult = value;
          SetDialogHostResult(value);
        }
      }
    }
    #endregion

    #endregion

    #region DialogHostWithBorder

    /// <summary>
    /// Gets a boolean indicating if the DialogHostWithBorder can have a border.
    /// If you return False then the host cannot have a border. It's usful when you use the
    /// same form on a Window and a DialogHost.
    /// </summary>
    public virtual bool DialogHostWithBorder
    {
      get { return true; }
    }

    #endregion

    #region IsContextualRibbonDisplayedInDialog

    public static readonly DependencyProperty IsContextualRibbonDisplayedInDialogProperty =
      DependencyProperty.Register("IsContextualRibbonDisplayedInDialog", typeof (bool), typeof (UIFormBase),
                                          new UIPropertyMetadata(false));

    /// <summary>
    /// Gets or sets a boolean indicating whether the contextual tab of the ribbon is displayed on dialog box.
    /// By default it is false.
    /// </summary>
    public bool IsContextualRibbonDisplayedInDialog
    {
      get { return (bool) GetValue(IsContextualRibbonDisplayedInDialogProperty); }
      set { SetValue(IsContextualRibbonDisplayedInDialogProperty, value); }
    }

    #endregion

    #region HideCloseButton

    public static readonly DependencyProperty HideCloseButtonProperty =
      DependencyProperty.Register("HideCloseButton", typeof (bool), typeof (UIFormBase),
                                          new UIPropertyMetadata(true));

    /// <summary>
    /// Gets or sets a boolean indicating whether close button should be hide or not.
    /// </summary>
    public bool HideCloseButton
    {
      get { return (bool) GetValue(HideCloseButtonProperty); }
      set { SetValue(HideCloseButtonProperty, value); }
    }

    #endregion

    #region TransparentHost

    /// <summary>
    /// Gets a boolean indicating whether the host background is transparent or not. 
    /// If true, then give the possibility to the form to design its background to see the
    /// main window behind.
    /// </summary>
    public virtual bool TransparentHost
    {
      get { return false; }
    }

    #endregion

    #region DefaultResult

    /// <summary>
    /// Identifies the <see cref="DefaultResult"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty DefaultResultProperty =
      DependencyProperty.Register("DefaultResult", typeof(DialogHostFlags), typeof(UIFormBase),
      new UIPropertyMetadata(DialogHostFlags.None));

    /// <summary>
    /// Gets or sets the default button result of the dialog host.
    /// </summary>
    public DialogHostFlags DefaultResult
    {
      get { return (DialogHostFlags) GetValue(DefaultResultProperty); }
      set { SetValue(DefaultResultProperty, value); }
    }

    private void SetDialogHostResult(DialogResult dialogResult)
    {
      // Walks the visual parents from the form itself to the nearest DialogHost; outside a host
      // the mapping has no effect. Yes and OK give true, and No and Cancel give false. Custom1 to
      // Custom3 give the WindowDialogResult of the first description for the matching button. Any
      // other value, or no matching description, gives null.
      FrameworkElement parent = this;
      var host = parent as DialogHost;
      while (parent != null && host == null)
      {
        var _Parent = VisualTreeHelper.GetParent(parent);
        
        parent = _Parent as FrameworkElement;
        host = parent as DialogHost;
      }

      bool? _DialogResult = null;
      switch (dialogResult)
      {
        case DialogResult.Yes:
        case DialogResult.OK : _DialogResult = true;
                                          break;
        case DialogResult.No:
        case DialogResult.Cancel : _DialogResult = false;
                                              break;
        case DialogResult.Custom1:
        case DialogResult.Custom2:
        case DialogResult.Custom3:
          foreach (DialogButtonDescription _DialogButtonDescription in SpecificButtonDescriptions)
          {
            if (_DialogButtonDescription.Button == DialogHostFlags.Custom1 && dialogResult == DialogResult.Custom1 ||
                _DialogButtonDescription.Button == DialogHostFlags.Custom2 && dialogResult == DialogResult.Custom2 ||
                _DialogButtonDescription.Button == DialogHostFlags.Custom3 && dialogResult == DialogResult.Custom3)
            {
              _DialogResult = _DialogButtonDescription.WindowDialogResult;
              break;
            }
          }
          break;
        default:
        break;
      }

      if (host != null)
      {
        var _currentResult = host.DialogResult;
        if (_currentResult != _DialogResult)
        {
          host.DialogResult = _DialogResult;
        }
      }
    }

    #endregion

    /// <summary>
    /// Met à jour le ContextMenu de l'élément UIElement en paramètre.
    /// </summary>
    /// <param name="element">Element source de la mise à jour dont on va récupérer 
    /// le ContextMenu sur le visual parent.</param>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public void UpdateContextMenu(FrameworkElement element)
    {
      // The element's context menu is mirrored into ContextMenuSource only while the task bar is
      // enabled and visible. Otherwise the mirrored items are removed.
      if (UIManager.Instance.IsTaskBarEnabled && UIManager.Instance.TaskBarVisibility == Visibility.Visible)
      {
        // Walks up from the element to the nearest ancestor that has a ContextMenu. Every text box
        // passed on the way gets its menu enriched.
        for (FrameworkElement source = element;
             source != null;
             source = VisualTreeHelper.GetParent(source) as FrameworkElement)
        {
          if (source is TextBoxBase)
            MenuHelper.EnrichContextMenu(source);

          if (source.ContextMenu != null)
          {
            // Skipped when this is the same menu as last time with the same item count. The
            // exception is an empty mirror while that menu has items; then the mirror is filled
            // again.
            if (Equals(_lastUpdateContextMenuBase, source.ContextMenu) && _lastUpdateContextMenuBase.Items.Count == source.ContextMenu.Items.Count && (ContextMenuSource.Items.Count != 0 || _lastUpdateContextMenuBase.Items.Count <= 0))
              break;

            _lastUpdateContextMenuBase = source.ContextMenu;
            bool needClear = true;

            // needClear becomes false only when every item matches by Header, Command and
            // CommandParameter, in the same order. One difference, or an item that is not a
            // MenuActionBase, keeps it true. An empty mirror also keeps it true, so the items get
            // copied in.
            if (ContextMenuSource != null && ContextMenuSource.Items != null && ContextMenuSource.Items.Count > 0)
            {
              if (ContextMenuSource.Items.Count == _lastUpdateContextMenuBase.Items.Count)
              {
                for (int i = 0; i < ContextMenuSource.Items.Count; i++)
                {
                  MenuActionBase action1 = ContextMenuSource.Items[i];
                  MenuActionBase action2 = _lastUpdateContextMenuBase.Items[i] as MenuActionBase;

                  if (action2 == null)
                    break;

                  if (!Equals(action1.Header, action2.Header) || !Equals(action1.Command, action2.Command) || !Equals(action1.CommandParameter, action2.CommandParameter))
                    break;

                  if (i == ContextMenuSource.Items.Count - 1)
                  {
                    needClear = false;
                  }
                }
              }

              if (needClear)
                ContextMenuSource.Items.Clear();
            }
            source.ContextMenu.DataContext = source.DataContext;

            // When the mirror already matches, the method returns here and skips the final
            // UpdateContextMenuBinding. The break below still reaches it.
            if (!needClear)
              return;

            // Only Input.Action items are copied. Separators and other items stay only in the
            // element's own menu, whose separators are adjusted afterwards.
            foreach (var _Item in source.ContextMenu.Items)
            {
              Input.Action _MenuActionBase = _Item as Input.Action;
              if (_MenuActionBase != null)
              {
                ContextMenuSource.Items.Add(_MenuActionBase);
                _MenuActionBase.ParentControl = source.ContextMenu;
              }
            }

            MenuHelper.AdjustSeparatorVisibility(source.ContextMenu.Items, false);

            break; //HACK j'ai remplacé le return par un break car si on dépend d'une form unselected la form se met a jour avant et l'UIManager n'a pas enregistré la bonne form courante

          }
        }
      }
      else
      {
        if (ContextMenuSource != null && ContextMenuSource.Items != null && ContextMenuSource.Items.Count > 0)
        {
          for (int _index = ContextMenuSource.Items.Count - 1; _index >= 0; _index--)
          {
            ContextMenuSource.Items.RemoveAt(_index);
          }
        }
      }
      UpdateContextMenuBinding();
    }

    private ContextMenu _lastUpdateContextMenuBase;

    #region IUIModuleSource Members

    private IUIModule _internalModule;

    protected internal IUIModule InternalModule
    {
      get { return _internalModule; }
      set
      {
        // The old module is unregistered before the new one is registered, so through this setter
        // the form belongs to at most one module. Assigning the same module unregisters and
        // registers it again. Neither step happens in design mode.
        if (_internalModule != null && !DesignModeHelper.IsInDesignMode)
          _internalModule.UnregisterUserInterface(this);

        _internalModule = value;

        if (_internalModule != null && !DesignModeHelper.IsInDesignMode)
          _internalModule.RegisterUserInterface(this);

        if (ShowLoadingTime)
          SetLoadingTime();
      }
    }

    #endregion

    #region IUIModuleSource Members

    IUIModule IUIModuleSource.Module
    {
      get { return InternalModule; }
    }

    #endregion

    #region INativeAware Members

    private INativeWorldConnector _nativeWorldConnector;

    public bool IsConnected
    {
      get { return _nativeWorldConnector != null; }
    }

    public void SetNativeWorldConnector(INativeWorldConnector value)
    {
      // Passing the current connector again does nothing. Otherwise the handler moves from the old
      // connector to the new one, and null disconnects.
      if (value != _nativeWorldConnector)
      {
        if (IsConnected)
          _nativeWorldConnector.CallFromNativeWorld -= CallFromNativeWorld;

        if (value != null)
          value.CallFromNativeWorld += CallFromNativeWorld;

        _nativeWorldConnector = value;
      }
    }

    protected virtual void CallFromNativeWorld(object sender, CallBackEventArgs e)
    {
      // Command names are compared exactly and case-sensitively. ShowDialog answers "1" for None
      // or OK and "0" for every other result, Yes included. Any other command goes to the business
      // overload, and its Result is copied back.
      if (e.Command == "Show")
      {
        if (e.Arguments == null)
          Show();
        else
          Show(e.Arguments);
      }
      else if (e.Command == "ShowDialog")
      {
        DialogResult dr;
        if (e.Arguments == null)
        {
          dr = ShowDialog();
        }
        else
        {
          dr = ShowDialog(e.Arguments);
        }
        bool result = (dr == DialogResult.None || dr == DialogResult.OK);
        if (result)
        {
          e.Result = "1";
        }
        else
        {
          e.Result = "0";
        }
      }
      else
      {
        var businessResultCallBackEventArgs = new BusinessResultCallBackEventArgs(e);
        CallFromNativeWorld(sender, businessResultCallBackEventArgs);

        e.Result = businessResultCallBackEventArgs.Result;
      }
    }

    protected virtual void CallFromNativeWorld(object sender, BusinessResultCallBackEventArgs e)
    {
    }

    protected virtual string ExecuteToNativeWorld(string command, string arguments)
    {
      BusinessResult result;
      return ExecuteToNativeWorld(command, arguments, out result);
    }

    protected virtual string ExecuteToNativeWorld(string command, string arguments, out BusinessResult businessResult)
    {
      // Throws when no connector is set. Otherwise the connector fills the result, which starts as
      // "". The business result is cast, so the connector must hand back a BusinessResult.
      string result = "";
      if (IsConnected)
      {
        object _BusinessResult;
        _nativeWorldConnector.ExecuteToNativeWorld(command, arguments, ref result, out _BusinessResult);
        businessResult = (BusinessResult)_BusinessResult;
        return result;
      }
      else
        throw new Exception("Tentative d'appel d'une méthode native sur une fenêtre non connectée.");
    }

    #endregion

    /// <summary>
    /// Appelé lors de la selection de la form,
    /// e.g. dans la TaskLine
    /// </summary>
    public virtual void OnSelected()
    {
    }

    /// <summary>
    /// Appelé lors du deselection de la form,
    /// e.g. dans la TaskLine
    /// </summary>
    public virtual void OnUnselected()
    {
    }
    #region "Scroll" property for Scroll when form size is too smal

    public virtual bool IsScrollableDefault
    {
      get
      {
        return true;
      }
    }
   /// <summary>
    /// Use to know if the Form we be able to scroll through the form.
    /// </summary>
    public static readonly DependencyProperty IsScrollableProperty = 
      DependencyProperty.Register("IsScrollable", typeof(bool), typeof(UIFormBase),
      new UIPropertyMetadata(true));

    /// <summary>
    /// set a Form scrollable.
    /// </summary>
    public bool IsScrollable
    {
      get
      {
        return (bool)GetValue(IsScrollableProperty);
      }
      set
      {
        SetValue(IsScrollableProperty, value);
      }
    }
    #endregion

    #region DialogHostButton events

    /// <summary>
    /// Occurs when one of the dialog host button is clicked and before the 
    /// View Model is updated with the DataGrid modification and before the
    /// dialog box is closed. If you flag Excute is False then the default behaviors
    /// on the DialogHost will not run. If you want to cancel the closing of the dialog box
    /// (e.g. a View Model is NOT valid) then set the couple Cancel (True) and Excute (False).
    /// </summary>
    [CategoryAttribute("Behavior")]
    public event DialogHostButtonClickEventHandler DialogButtonClick
    {
      // Handlers are registered on this form for DialogHost's routed event, so they run only when
      // that event routes through the form.
      add { AddHandler(DialogHost.DialogHostButtonClickEvent, value); }
      remove { RemoveHandler(DialogHost.DialogHostButtonClickEvent, value); }
    }

    #endregion

    /// <summary>
    /// Force le rafraichissement du format de l'UIForm
    /// </summary>
    /// <param name="formatLevel">Niveau de rafraichissement</param>
    public void RefreshFormat(FormatStateRefreshLevel formatLevel)
    {
      _formatStateManager.RefreshFormatState(formatLevel);
    }

    internal DialogResult InternalDesiredResult
    {
      get { return _internalDesiredResult; }
      set { _internalDesiredResult = value; }
    }

    private DialogResult _internalDesiredResult = DialogResult.None;

      
    #region Window-like members

    /// <summary>
    /// Gets or sets the resize mode (FW 3.0 Window-like) of ths form.
    /// </summary>
    public ResizeMode ResizeMode
    {
      get { return (ResizeMode) GetValue(Window.ResizeModeProperty); }
      set { SetValue(Window.ResizeModeProperty, value); }
    }

    #endregion
    #region Dispose

    /// <summary>
    /// Public implementation of Dispose pattern callable by consumers.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    
    ~UIFormBase()
    {
      // Overrides receive false from the finalizer and must then not touch other managed objects.
      Dispose(false);
    }

    /// <summary>
    /// Protected implementation of Dispose pattern.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
    }
    #endregion
    /// <summary>
    /// Se déclenche lorsque le DisplayDataMode change
    /// </summary>
    [CategoryAttribute("Behavior")]
    public event EventHandler<ValueChangedEventArgs> DisplayDataModeChanged;

    internal void OnDisplayDataModeChanged(ValueChangedEventArgs e)
    {
      if (DisplayDataModeChanged != null)
      {
        DisplayDataModeChanged(this, e);
      }
      UpdateVisualDisplayDataMode();
    }

    /// <summary>
    /// Only the current form updates the toolbar's checked mode, and only once a display-mode group
    /// has been found.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    private void UpdateVisualDisplayDataMode()
    {
      // mettre à jour en fonction du display data mode demandé 
      if (this == UIManager.Instance.CurrentForm && DisplayDataModeAction != null)
        DisplayDataModeAction.Check(CurrentDisplayDataMode);
    }

    /// <summary>
    /// Se déclenche avant que le DisplayDataMode change
    /// </summary>
    [CategoryAttribute("Behavior")]
    public event EventHandler<ValueChangingCancelEventArgs> DisplayDataModeChanging;

    internal bool OnDisplayDataModeChanging(ValueChangingCancelEventArgs e)
    {
      // All handlers share one args object, so the last Cancel written wins. With no handlers the
      // change is allowed.
      if (DisplayDataModeChanging != null)
      {
        DisplayDataModeChanging(this, e);
        return ! e.Cancel;
      }
      return true;
    }
    private void ChangeDisplayDataModeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      // The parameter may be a mode or a group. For a group, its last mode is taken if it is still
      // allowed; otherwise the first allowed mode in group order is taken. Any other parameter
      // changes nothing. The assignment goes through coercion, which may refuse it.
      DisplayDataMode _displayDataMode = e.Parameter as DisplayDataMode;
      if (_displayDataMode == null)
      {
        // cas du groupe : on prend le dernier mode
        DisplayDataModeGroup _displayDataModeGroup = e.Parameter as DisplayDataModeGroup;
        if (_displayDataModeGroup != null)
        {
          if (_displayDataModeGroup.LastMode != null && AllowedDisplayDataModes.Contains(_displayDataModeGroup.LastMode))
            _displayDataMode = _displayDataModeGroup.LastMode;
          else
          {
            for (int i = 0; i < _displayDataModeGroup.Modes.Count; i++)
            {
              if (AllowedDisplayDataModes.Contains(_displayDataModeGroup.Modes[i]))
              {
                _displayDataMode = _displayDataModeGroup.Modes[i];
                break;
              }
            }
          }
        }
      }
      if (_displayDataMode != null)
      {
        CurrentDisplayDataMode = _displayDataMode;
        if (_displayDataMode.Group != null)
        {
          _displayDataMode.Group.LastMode = _displayDataMode;
          _displayDataMode.Group.Icon = _displayDataMode.Icon;
        }
      }
    }

    private void ChangeDisplayDataModeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }
    
  }
}
