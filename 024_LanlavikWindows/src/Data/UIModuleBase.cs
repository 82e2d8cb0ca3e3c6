using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
  /// <summary>
  /// Base for screens that edit a root model of type TRootModel through a manager of type
  /// TModuleManager. The manager is created per instance and points back to this module, so manager
  /// and module live and die together.
  /// </summary>
  public class UIModuleBase<TRootModel, TModuleManager> : ViewBase<TRootModel>, IUIModuleInternal, IUIModule, IViewBaseInternal, INotifyInitialized, IObjectProviderOwner
    where TRootModel : class
    where TModuleManager : UIModuleManager, new()
  {
    #region Static contructor

    /// <summary>
    /// Shared by every instance of this closed generic type. The static constructor subscribes once
    /// to its Changing event, which fires for any instance, and forwards it to the module that is
    /// the sender.
    /// </summary>
    internal static readonly ViewValueProperty<TRootModel, UIModuleBase<TRootModel, TModuleManager>, bool> IsCriticalStateProperty = new ViewValueProperty<TRootModel, UIModuleBase<TRootModel, TModuleManager>, bool>("IsCriticalState");

    static UIModuleBase()
    {
      IsCriticalStateProperty.Changing += IsCriticalStateProperty_Changing;
    }

    private static void IsCriticalStateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TRootModel, UIModuleBase<TRootModel, TModuleManager>, bool> e)
    {
      var module = sender as UIModuleBase<TRootModel, TModuleManager>;
      if (module != null)
        module.IsCriticalState_Changing(sender, e);
    }

    #endregion

    #region Constructor

    public UIModuleBase()
      : this(new UIModuleOption[] { })
    {
    }

    public UIModuleBase(params UIModuleOption[] options)
    {
      // The manager is created before the options are applied, because option handlers in derived
      // classes may use Manager.
      _manager = new TModuleManager
                 {
                   UIModule = this
                 };
      // Must come last: adding each option raises OnOptionsChanged, and overrides in derived
      // classes rely on the manager and the subscriptions being in place.
      InitializeOptions(options);
    }

    #endregion

    #region Adapter methods

    internal sealed override void AfterInitializeAdapterFactory()
    {
      // Sealed so every module lists the adapters for its root model type once the factory exists.
      AdapterFactory.InventoryOfAdapters(typeof(TRootModel));
    }

    #endregion

    #region IUIModuleInternal

    internal virtual EditableAdapterFactory CreateAdapterFactory()
    {
      return new WindowsEditableAdapterFactory();
    }

    #endregion

    #region IUIModuleInternal

    EditableAdapterFactory IUIModuleInternal.CreateAdapterFactory()
    {
      return CreateAdapterFactory();
    }

    #endregion

    #region Members Edit

    /// <summary>
    /// The factory is switched to the edited state before the base begins editing, so adapters
    /// created during BeginEdit already see that state.
    /// </summary>
    protected override void BeginEditInternal(EditState state)
    {
      ((IWindowsEditableAdapterFactoryInternal)AdapterFactory).SetState(EditableAdapterFactoryState.BeingEdited);
      base.BeginEditInternal(state);
    }

    /// <summary>
    /// The reverse order to BeginEditInternal: the base finishes editing first, then the factory
    /// returns to its default state.
    /// </summary>
    protected sealed override void EndEditInternal()
    {
      base.EndEditInternal();
      ((IWindowsEditableAdapterFactoryInternal)AdapterFactory).SetState(EditableAdapterFactoryState.Default);
    }

    protected override void ClearCancelEditInternal()
    {
      base.ClearCancelEditInternal();
      ((IWindowsEditableAdapterFactoryInternal)AdapterFactory).SetState(EditableAdapterFactoryState.Default);
      EndClearCancelEdit();
    }

    /// <summary>
    /// Called once the clear of the module's edit has ended (the module shows its entity's values again).
    /// </summary>
    protected virtual void EndClearCancelEdit()
    {
    }

    #endregion

    #region Internal

    #region Options

    /// <summary>
    ///   Récupère les options définies pour le module courant.
    /// </summary>
    /// <value> The options of the current module. </value>
    [NotifyPropertyChangedOptions(false)]
    public ReadOnlyObservableCollection<UIModuleOption> Options
    {
      get
      {
        // Created lazily as a read-only wrapper over OptionsInternal, so callers see every later
        // add or remove but cannot change the collection themselves.
        if (_options == null)
          _options = new ReadOnlyObservableCollection<UIModuleOption>(OptionsInternal);
        return _options;
      }
    }

    /// <summary>
    ///   Accède internalement aux options pour le module courant.
    /// </summary>
    /// <value>The options of the current module in internal part. </value>
    internal ObservableCollection<UIModuleOption> OptionsInternal
    {
      get
      {
        return _optionsInternal;
      }
    }

    private void InitializeOptions(UIModuleOption[] options)
    {
      // The handler is attached before the constructor options are added, so each one raises
      // OnOptionsChanged just like an option added later.
      _optionsInternal = new ObservableCollection<UIModuleOption>();
      OptionsInternal.CollectionChanged += Options_CollectionChanged;
      foreach (UIModuleOption option in options)
      {
        OptionsInternal.Add(option);
      }
    }

    private ReadOnlyObservableCollection<UIModuleOption> _options;
    private ObservableCollection<UIModuleOption> _optionsInternal;

    /// <summary>
    ///   Ajoute une option dans le module si possible.
    /// </summary>
    /// <remarks>
    ///   Cette méthode permet de modifier les options d'un module en cours de construction (exemple: modification de comportement
    ///   d'un module
    ///   suivant ses droits). Il n'est pas possible d'ajouter une option utilisée pour la construction du module, il faut spécifier
    ///   des options qui seront ajoutées
    ///   lors de l'utilisation (exemple : UIListModuleOptions.UseDetailView). Il n'est pas possible non plus d'accéder à cette
    ///   méthode en état d'édition, afin d'éviter tout comportement non prévu. Dans le cas ou ces conditions ne sont pas remplies, une
    ///   NotSupportedException est déclenchée.
    /// </remarks>
    /// <param name="option">The option to add to the current module.</param>
    /// <exception cref="NotSupportedException">Cette exception est déclenchée quand l'option à ajouter existe déjà ou si il ne peut pas être ajouté car c'est une option utilisée par le module courant.</exception>
    /// <exception cref="NotSupportedException">Cette exception est déclenchée quand l'option est ajoutée durant le mode édition.</exception>
    public void AddOption(UIModuleOption option)
    {
      // Immutable options may only come through the constructor. Checking Contains stops the same
      // option from being added twice.
      if (option.IsImmutable)
        throw new NotSupportedException("This option is immutable! It should only be added in the constructor and can not be deleted.");
      if (OptionsInternal.Contains(option))
        throw new NotSupportedException("This option already exists on the module.");
      if (IsEditing)
        throw new NotSupportedException("The module should not be editing.");

      OptionsInternal.Add(option);
    }

    /// <summary>
    ///   Suppression d'une option dans le module si il n'est pas en mode édition , une
    ///   NotSupportedException est déclenchée sinon.
    /// </summary>
    /// <remarks>
    ///   On dispose des même moyen que pour AddOption.
    /// </remarks>
    /// <param name="option">The option to delete to the current module.</param>
    /// <exception cref="NotSupportedException">Cette exception est déclenchée si l'option est immutable ou bien si le module est en édition.</exception>
    public void RemoveOption(UIModuleOption option)
    {
      // Removing an option that is not present is a no-op, since ObservableCollection.Remove
      // raises no event when nothing is removed.
      if (option.IsImmutable)
        throw new NotSupportedException("This option is immutable! It should only be added in the constructor and can not be deleted.");
      if (IsEditing)
        throw new NotSupportedException("The module should not be editing.");

      OptionsInternal.Remove(option);
    }

    private void Options_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Only add and remove are allowed, because UIModuleOptionsChangedEventArgs and the derived
      // handlers deal with these two actions alone. Replace, move or reset throw here.
      if (e.Action != NotifyCollectionChangedAction.Add && e.Action != NotifyCollectionChangedAction.Remove)
        throw new NotSupportedException("The options can only be added or removed");
      OnOptionsChanged(new UIModuleOptionsChangedEventArgs(e));
    }

    /// <summary>
    ///   Called when the options of the module changed.
    /// </summary>
    /// <param name="e">Argument of event OptionsChanged.</param>
    protected virtual void OnOptionsChanged(UIModuleOptionsChangedEventArgs e)
    {
    }

    /// <summary>
    ///   The handlers repository of the module that owns this one (none for a module without owner).
    /// </summary>
    protected virtual Lanlavik.ComponentModel.IHandlersRepository ParentHandlersRepository
    {
      get { return null; }
    }

    #endregion

    #region Type of backup

    /// <summary>
    ///   The state of the state's module when it's beginning to edit.
    /// </summary>
    protected BackupType? BackupType
    {
      get
      {
        return BackupTypeInternal;
      }
      set
      {
        // Setting the same value is always allowed, even while editing. Only a real change during
        // editing throws.
        if (BackupTypeInternal != value)
        {
          if (IsEditing)
          {
            throw new NotSupportedException("The type of backup can not be changed during editing.");
          }
          BackupTypeInternal = value;
        }
      }
    }

    #endregion Type of backup

    #endregion Internal

    #region UIModuleManager

    /// <summary>
    /// Gets the manager of the current module.
    /// </summary>
    /// <value>
    /// The manager of current module.
    /// </value>
    [NotifyPropertyChangedOptions(false)]
    public TModuleManager Manager
    {
      get
      {
        return _manager;
      }
    }

    UIModuleManager IUIModule.Manager
    {
      get
      {
        return Manager;
      }
    }

    [NotifyPropertyChangedOptions(false)]
    public virtual string SaveRequestMessage
    {
      get
      {
        // This is a message key, not display text. It is passed to DialogBox.ShowApplyUpdates when
        // asking whether to save.
        return "Main.ShowApplyUpdates";
      }
    }

    bool IUIModule.IsInSave
    {
      get
      {
        return _isInSave;
      }
    }

    void IUIModuleInternal.SetIsInSaveInternal(bool value)
    {
      _isInSave = value;
    }

    void IUIModuleInternal.AfterRegisterUserInterfaces(UserControl userInterface)
    {
      AfterRegisterUserInterface(userInterface);
    }

    /// <summary>
    /// Method used for add key gesture on a user interface.
    /// </summary>
    /// <param name="userInterface">User interface that is registered.</param>
    public void AfterRegisterUserInterface(UserControl userInterface)
    {
      // One set is kept per user interface, so unregistering removes exactly the bindings this
      // module added. Registering the same control twice throws in Dictionary.Add.
      var keys = new HashSet<KeyBinding>();
      _userInterfacesInputBinding.Add(userInterface, keys);
      GetKeysBindingUserInterface(userInterface, keys);

      foreach (KeyBinding key in keys)
      {
        // The module goes along as the command parameter, so the shared static manager commands
        // know which module to act on.
        key.CommandParameter = this;
        userInterface.InputBindings.Add(key);
      }
    }

    /// <summary>
    /// Method used to defined the key gesture on a user interface.
    /// </summary>
    /// <param name="userInterface">User interface that is registered.</param>
    /// <param name="keysBinding">List of key gesture to add for the user interface.</param>
    protected virtual void GetKeysBindingUserInterface(UserControl userInterface, HashSet<KeyBinding> keysBinding)
    {
      // Default shortcuts: Ctrl+S saves, Ctrl+Insert adds locally, Ctrl+Delete deletes locally, F5
      // refreshes and Ctrl+N adds. Overrides can add to or remove from the set before it is
      // attached.
      keysBinding.Add(new KeyBinding(UIModuleManager.PostCommand, new KeyGesture(Key.S, ModifierKeys.Control)));
      keysBinding.Add(new KeyBinding(UIModuleManager.AppendLocalCommand, new KeyGesture(Key.Insert, ModifierKeys.Control)));
      keysBinding.Add(new KeyBinding(UIModuleManager.DeleteLocalCommand, new KeyGesture(Key.Delete, ModifierKeys.Control)));
      keysBinding.Add(new KeyBinding(UIModuleManager.RefreshCommand, new KeyGesture(Key.F5)));
      keysBinding.Add(new KeyBinding(UIModuleManager.AppendCommand, new KeyGesture(Key.N, ModifierKeys.Control)));
    }

    void IUIModuleInternal.AfterUnregisterUserInterfaces(UserControl userInterface)
    {
      AfterUnregisterUserInterfaces(userInterface);
    }

    /// <summary>
    /// Method used to remove key gesture on a user interface.
    /// </summary>
    /// <param name="userInterface">User interface that is unregistered.</param>
    public void AfterUnregisterUserInterfaces(UserControl userInterface)
    {
      HashSet<KeyBinding> keys;
      // A control that was never registered is ignored. The command parameter is cleared so the
      // binding no longer holds a reference to this module.
      if (_userInterfacesInputBinding.TryGetValue(userInterface, out keys))
      {
        foreach (KeyBinding key in keys)
        {
          key.CommandParameter = null;
          userInterface.InputBindings.Remove(key);
        }

        _userInterfacesInputBinding.Remove(userInterface);
      }
    }

    bool IUIModuleInternal.BeforeSaveExecuted()
    {
      return BeforeSaveExecuted();
    }

    protected virtual bool BeforeSaveExecuted()
    {
      return true;
    }

    bool IUIModuleInternal.CheckValidationScope()
    {
      bool result = true;

      // With ValidationScopeStable, the save is performed here and the scope counts as valid only
      // if it succeeds and there are no error-level violations on properties or on the module.
      // Without the option the result is always true.
      if (Options.Contains(UIModuleBaseOptions.ValidationScopeStable))
      {
        result =
          Manager.SaveExecutedDefault(this) && !HasPropertiesViolation(BusinessViolationLevel.Error)
          && !HasViolation(BusinessViolationLevel.Error);
      }
      return result;
    }

    void IUIModule.RegisterUserInterface(UserControl userInterface)
    {
      // Registering any interface makes the module alive. It stops being alive only once the
      // manager holds no interfaces at all.
      _isAlive = true;

      Manager.RegisterUserInterface(userInterface);
    }

    void IUIModule.UnregisterUserInterface(UserControl userInterface)
    {
      Manager.UnregisterUserInterface(userInterface);

      if (Manager.UserInterfaces.Count == 0)
      {
        _isAlive = false;
      }
    }

    private readonly Dictionary<UserControl, HashSet<KeyBinding>> _userInterfacesInputBinding = new Dictionary<UserControl, HashSet<KeyBinding>>();

    private bool _viewIsRecordable;
    private TModuleManager _manager;
    private bool _isInSave;

    #endregion

    #region IUIModuleInternal

    void IUIModuleInternal.ClearStates()
    {
      ClearUpdatesPending();
    }

    #endregion

    #region BusinessResult Members

    void IViewBaseInternal.BeginAggregateBusinessResult()
    {
      BeginAggregateBusinessResult();
    }

    void IViewBaseInternal.EndAggregateBusinessResult()
    {
      EndAggregateBusinessResult();
    }

    void IViewBaseInternal.ClearBusinessResult()
    {
      ClearBusinessResultInternal(false);
    }

    #endregion

    #region State Members

    /// <summary>
    ///   Gets the current state of the module content.
    /// </summary>
    /// <value> The state of editing. </value>
    [NotifyPropertyChangedOptions(false)]
    public StatesManager States
    {
      get
      {
        // Created lazily on first access. The getter itself never returns null.
        if (_states == null)
        {
          _states = new StatesManager();
        }
        return _states;
      }
    }

    private StatesManager _states;

    #endregion

    #region Object provider

    /// <summary>
    /// Get the user object for the current module.
    /// </summary>
    /// <typeparam name="T">The type of the object.</typeparam>
    /// <param name="description">The descrption of the object.</param>
    /// <returns>The user object for the given description and the module locator.</returns>
    public T InstanceFor<T>(IObjectDescription<T> description) where T : class
    {
      return ((IObjectProviderOwner)this).Context.InstanceFor(description);
    }

    /// <summary>
    /// Gets the user object of the description that the type declares (its static Description).
    /// </summary>
    /// <typeparam name="T">The type of the object.</typeparam>
    /// <returns>The user object for the type's description and the module locator.</returns>
    public T InstanceFor<T>() where T : class
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
      return InstanceFor(System.Linq.Enumerable.First(System.Linq.Enumerable.OfType<IObjectDescription<T>>(ObjectDescriptionHelper.AllDescriptions)));
    }

    /// <summary>
    /// Call back method for the ProvidersFactory. It is called for all Owners by the ProvidersFactory
    /// </summary>
    /// <param name="refDescription">IObjectDescription</param>
    /// <param name="bindedDescription">IObjectDescription</param>
    public void TranslateFor(IObjectDescription refDescription, IObjectDescription bindedDescription)
    {
      ((IObjectProviderOwner)this).Context.TranslateFor(refDescription, bindedDescription);
    }

    /// <summary>
    /// The context of the object.
    /// </summary>
    ObjectContext IObjectProviderOwner.Context
    {
      get
      {
        if (_context == null)
        {
          _context = new ObjectContext(this);
        }
        return _context;
      }
    }

    private ObjectContext _context;

    /// <summary>
    /// Called when the module is initialized.
    /// </summary>
    public virtual void OnInitialized()
    {
    }

    #endregion

    #region Contextual behavior

    [NotifyPropertyChangedOptions(false)]
    public bool IsCriticalState
    {
      get
      {
        return GetValue(IsCriticalStateProperty);
      }
      set
      {
        SetValue(IsCriticalStateProperty, value);
      }
    }

    event EventHandler<CriticalStateEventArgs> IUIModuleInternal.IsCriticalStateChanging
    {
      add
      {
        InternalIsCriticalStateChanging += value;
      }
      remove
      {
        InternalIsCriticalStateChanging -= value;
      }
    }

    internal event EventHandler<CriticalStateEventArgs> InternalIsCriticalStateChanging;

    private void IsCriticalState_Changing(object sender, UpdatablePropertyChangingEventArgs<TRootModel, UIModuleBase<TRootModel, TModuleManager>, bool> e)
    {
      // Only the proposed value is passed on. The event args object is rebuilt on every change.
      if (InternalIsCriticalStateChanging != null)
      {
        var args = new CriticalStateEventArgs
                     {
                       Value = e.ProposedValue
                     };
        InternalIsCriticalStateChanging(sender, args);
      }
    }

    #endregion

    #region Alive

    [NotifyPropertyChangedOptions(false)]
    public override bool IsAlive
    {
      get
      {
        // IsAlwaysAlive overrides the state driven by registration, so the module stays alive with
        // no interfaces attached.
        if (_isAlwaysAlive)
          return true;
        return _isAlive;
      }
    }

    private bool _isAlive;
    private bool _isAlwaysAlive;

    [NotifyPropertyChangedOptions(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsAlwaysAlive
    {
      get
      {
        return _isAlwaysAlive;
      }
      set
      {
        _isAlwaysAlive = value;
      }
    }

    #endregion

    #region Behavior

    protected sealed override void BeforeSetCurrent(object entity)
    {
      // SetDefaultValues decides whether the incoming entity can be recorded. LaunchInitialisation
      // later reads that flag to start editing automatically.
      SetDefaultValues(entity, out _viewIsRecordable);
      base.BeforeSetCurrent(entity);
    }

    protected sealed override void LaunchInitialisation()
    {
      // Editing starts only after the base initialisation, so default values and the initial state
      // are not recorded as user edits.
      base.LaunchInitialisation();
      if (_viewIsRecordable)
      {
        BeginEdit();
        SetEditState(EditState.Edition);
      }
    }

    #endregion
  }
}
