/*
 * Wraps an ICommand in a dependency object that is itself a command and a command source, so menus
 * and toolbars can bind to it and get enabled state, visibility and rights handling from one
 * place. CanExecute and Execute forward to the inner Command and adapt the argument on the way. An
 * IInputElement argument becomes the routed target, any other non-null argument replaces
 * CommandParameter, and a Presenter wraps the result in a UIManagerContext. Each CanExecute result
 * is cached in InternalCanExecute, which re-coerces IsEnabled, so IsEnabled reads true only while
 * both the set value and the last result are true. Assigning Command unhooks the old command's
 * CanExecuteChanged, hooks the new one and refreshes that cache.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Resources;
using System.Windows.Automation.Peers;
using System.Globalization;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Host;
using System.Linq;

namespace Lanlavik.Windows.Input.Primitives
{
    /// <summary>
    /// Base class for Actions
    /// </summary>
    [TypeConverter(typeof(ActionConverter))]
    [RuntimeNameProperty("Name")]
    public abstract class ActionBase : DependencyObject, ICommandSource, ICommand, IComponentFunction
    {
        /// <summary>
        /// Can use <see cref="ICommand.CanExecuteChanged"/> event
        /// </summary>
        public static bool CanUseCanExecuteChangedCommand = true;

        /// <summary>
        /// The data context of the actions (FrameworkElement's property, which the menu actions inherit and hand on).
        /// </summary>
        public static readonly DependencyProperty DataContextProperty = FrameworkElement.DataContextProperty;

        /// <summary>
        /// Setting a non-empty Name registers the action with ActionManager through OnNameChanged;
        /// setting it to null or empty registers nothing and removes nothing.
        /// </summary>
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(ActionBase),
            new UIPropertyMetadata(string.Empty, new PropertyChangedCallback(OnNameChanged)));

        /// <summary>
        /// Uid is only stored; no member of this class reads it.
        /// </summary>
        public static readonly DependencyProperty UidProperty =
            DependencyProperty.Register("Uid", typeof(string), typeof(ActionBase),
            new UIPropertyMetadata(string.Empty));


        /// <summary>
        /// Header is what ToString returns, so a string header also serves as the action's text
        /// representation.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(ActionBase),
                new PropertyMetadata(null));

        public static readonly DependencyProperty HelpHeaderProperty =
            DependencyProperty.Register("HelpHeader", typeof(object), typeof(ActionBase),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Defaults to true, but every value passes through IsEnabledPropertyCoerce, so the
        /// effective value is false whenever the last CanExecute result was false, even if true was
        /// set.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register("IsEnabled", typeof(bool), typeof(ActionBase),
                new UIPropertyMetadata(true, null, new CoerceValueCallback(IsEnabledPropertyCoerce)));

        /// <summary>
        /// Any non-null icon sets HasIconBinding to true; setting the icon back to null leaves
        /// HasIconBinding true.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(object), typeof(ActionBase),
                new PropertyMetadata(null, IconPropertyChanged));

        /// <summary>
        /// Registered without metadata, so it starts false and only IconPropertyChanged turns it on
        /// here.
        /// </summary>
        public static readonly DependencyProperty HasIconBindingProperty =
            DependencyProperty.Register("HasIconBinding", typeof(bool), typeof(ActionBase));

        /// <summary>
        /// DP Visibility
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(ActionBase),
                            new UIPropertyMetadata(Visibility.Visible, new PropertyChangedCallback(VisibilityPropertyChanged),
                                      new CoerceValueCallback(VisibilityPropertyCoerce)));

        /// <summary>
        /// DP Command
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(ActionBase),
                new UIPropertyMetadata((ICommand)null,
                    new PropertyChangedCallback(CommandPropertyChanged),
                    new CoerceValueCallback(CommandPropertyCoerceValue)));

        /// <summary>
        /// DP CommandTarget
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty =
            DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(ActionBase),
                new UIPropertyMetadata((IInputElement)null,
                    new PropertyChangedCallback(CommandTargetPropertyChanged),
                    new CoerceValueCallback(CommandTargetPropertyCoerceValue)));

        /// <summary>
        /// DP CommandParameter
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
                DependencyProperty.Register("CommandParameter", typeof(object), typeof(ActionBase),
                            new UIPropertyMetadata((object)null,
                                        new PropertyChangedCallback(CommandParameterPropertyChanged),
                                        new CoerceValueCallback(CommandParameterPropertyCoerceValue)));

        /// <summary>
        /// The static constructor runs once for the type, before any instance uses
        /// FunctionManager's property.
        /// </summary>
        static ActionBase()
        {
            // For ActionBase and every derived type, the default of this FunctionManager property
            // becomes Hidden instead of the value registered by FunctionManager.
            Lanlavik.Windows.Rights.FunctionManager.DefaultVisibilityWithRightTypeNoneProperty.OverrideMetadata(typeof(ActionBase), new FrameworkPropertyMetadata(Visibility.Hidden));
        }

        /// <summary>
        /// Cache for IsContextualToolBarAction. It is null until first read, then fixed, so later
        /// changes to the Parent chain are not reflected.
        /// </summary>
        private bool? _isContextualToolBarAction = null;
        /// <summary>
        /// Name of the Action
        /// </summary>
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        /// <summary>
        /// Fires for every Name change, including the first one set from XAML. Only non-empty
        /// strings reach the ActionManager singleton.
        /// </summary>
        private static void OnNameChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ActionBase action = sender as ActionBase;
            if (action != null && !string.IsNullOrEmpty(e.NewValue as string))
            {
                ActionManager.Instance.RegisterNamedAction(action);
            }
        }

        /// <summary>
        /// Unique Id
        /// </summary>
        public string Uid
        {
            get { return (string)GetValue(UidProperty); }
            set { SetValue(UidProperty, value); }
        }


        /// <summary>
        /// Title of the Action
        /// </summary>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// Header of the data contained in the ActionBase for Helps
        /// </summary>
        public object HelpHeader
        {
            get { return GetValue(HelpHeaderProperty); }
            set { SetValue(HelpHeaderProperty, value); }
        }

        /// <summary>
        /// If Action is disabled the Action can't be executed
        /// </summary>
        public bool IsEnabled
        {
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        /// <summary>
        /// Icon for the Action
        /// </summary>
        public object Icon
        {
            get { return GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Has the Icon a binding
        /// </summary>
        public bool HasIconBinding
        {
            get { return (bool)GetValue(HasIconBindingProperty); }
            set { SetValue(HasIconBindingProperty, value); }
        }

        /// <summary>
        /// Only a transition to a non-null icon is acted on, which makes HasIconBinding a sticky
        /// flag rather than a mirror of Icon.
        /// </summary>
        private static void IconPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ActionBase action = o as ActionBase;
            if (action != null && e.NewValue != null)
            {
                action.HasIconBinding = true;
            }
        }

        /// <summary>
        /// Is the Action visible
        /// </summary>
        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        /// <summary>
        /// Runs after coercion, so the notified subclass sees the final Visibility. Only
        /// ToolBarActionBase and MenuActionBase instances are told. Other derived types get no
        /// OnVisibilityChanged call, even if they override it.
        /// </summary>
        private static void VisibilityPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ToolBarActionBase toolBarAction = o as ToolBarActionBase;
            if (toolBarAction != null)
            {
                toolBarAction.OnVisibilityChanged();
            }
            MenuActionBase menuAction = o as MenuActionBase;
            if (menuAction != null)
            {
                menuAction.OnVisibilityChanged();
            }
        }

        /// <summary>
        /// Lets a subclass replace the requested value through OnVisibilityChanging. For example,
        /// an override returning Collapsed for Visible keeps the action collapsed even when Visible
        /// is set.
        /// </summary>
        private static object VisibilityPropertyCoerce(DependencyObject o, object newValue)
        {
            ActionBase instance = o as ActionBase;
            Visibility newState = (Visibility)newValue;

            if (instance != null)
            {
                newState = instance.OnVisibilityChanging(newState);
            }

            return newState;
        }

        /// <summary>
        /// All derived class capable of coercing the <see cref="ActionBase.Visibility"/> of the action can then override this method.
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        protected virtual Visibility OnVisibilityChanging(Visibility newValue)
        {
            return newValue;
        }

        /// <summary>
        /// All derived class capable of playing attention on change of <see cref="ActionBase.Visibility"/>, can override this method.
        /// </summary>
        protected virtual void OnVisibilityChanged()
        { }

        /// <summary>
        /// Command executed by the Action
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Static change callback that hands the change to the instance's virtual CommandChanged so
        /// subclasses can extend it.
        /// </summary>
        static void CommandPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ActionBase action = o as ActionBase;
            if (action != null)
                action.CommandChanged(e);
        }

        /// <summary>
        /// Called when the <see cref="P:System.Windows.Primitives.ActionBase.Command"/> property changes.
        /// </summary>
        protected virtual void CommandChanged(DependencyPropertyChangedEventArgs e)
        {
            // While the static flag is on, a RoutedCommand or an IDescriptorCommand reporting
            // BasedOnRequerySuggested marks the action as requery-based, and CanExecute then
            // consults AllowCanExecutePropagation. Any other command clears the mark. While the
            // flag is off, the mark keeps its previous value.
            if (CanUseCanExecuteChangedCommand)
            {
                if (e.NewValue is RoutedCommand)
                {
                    this._canExecuteBasedOnRequerySuggested = true;
                }
                else
                {
                    IDescriptorCommand descriptorCommand = e.NewValue as IDescriptorCommand;
                    this._canExecuteBasedOnRequerySuggested = descriptorCommand != null && descriptorCommand.BasedOnRequerySuggested;
                }
            }

            // The old command is unhooked before the new one is hooked, so the shared handler is
            // never attached to two commands at once.
            ICommand oldCommand = e.OldValue as ICommand;
            ICommand newCommand = e.NewValue as ICommand;

            if (oldCommand != null)
            {
                UnhookCommand(oldCommand);
            }
            if (newCommand != null)
            {
                HookCommand(newCommand);
            }

            // For commands that are not requery-based, CanExecuteChanged is raised at once so
            // bound controls re-query the new command. Clearing Command to null raises nothing.
            if (e.NewValue != null && !this._canExecuteBasedOnRequerySuggested && CanUseCanExecuteChangedCommand)
            {
                OnCanExecuteChanged(this, EventArgs.Empty);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "ActionBase cast")]
        private static object CommandPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            // Coercion is delegated to the virtual CoerceCommand so subclasses can substitute or
            // reject a command before CommandChanged sees it.
            ActionBase instance = d as ActionBase;
            if (instance != null)
            {
                return instance.CoerceCommand(baseValue);
            }

            return baseValue;
        }

        /// <summary>
        /// Called when the <see cref="P:System.Windows.Primitives.ActionBase.Command"/> needs to be coerced.
        /// </summary>
        /// <param name="baseValue">Value of the <see cref="P:System.Windows.Primitives.ActionBase.Command"/> after a call to <see cref="M:System.Windows.Primitives.ActionBase.CommandPropertyCoerceValue(System.Windows.DependencyObject,System.Object)"/> is made.</param>
        /// <returns>New value of the coerced <see cref="P:System.Windows.Primitives.ActionBase.Command"/> property. By default, this will return baseValue.</returns>
        protected virtual object CoerceCommand(object baseValue)
        {
            return baseValue;
        }

        /// <summary>
        /// Target element of the command execution
        /// </summary>
        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        /// <summary>
        /// Forwards to the virtual CommandTargetChanged, whose default re-evaluates CanExecute
        /// because routed commands depend on the target.
        /// </summary>
        private static void CommandTargetPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ActionBase action = o as ActionBase;
            if (action != null)
                action.CommandTargetChanged(e);
        }

        /// <summary>
        /// Called when the <see cref="P:System.Windows.Primitives.ActionBase.CommandTarget"/> property changes.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void CommandTargetChanged(DependencyPropertyChangedEventArgs e)
        {
            UpdateCanExecute();
        }

        /// <summary>
        /// Same delegation pattern as the Command coercion, through the virtual
        /// CoerceCommandTarget.
        /// </summary>
        private static object CommandTargetPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            ActionBase instance = d as ActionBase;
            if (instance != null)
            {
                return instance.CoerceCommandTarget(baseValue);
            }

            return baseValue;
        }


        /// <summary>
        /// Called when the <see cref="P:System.Windows.Primitives.ActionBase.CommandTarget"/> needs to be coerced.
        /// </summary>
        /// <param name="baseValue">Value of the <see cref="P:System.Windows.Primitives.ActionBase.CommandTarget"/> after a call to <see cref="M:System.Windows.Primitives.ActionBase.CommandTargetPropertyCoerceValue(System.Windows.DependencyObject,System.Object)"/> is made.</param>
        /// <returns>New value of the coerced <see cref="P:System.Windows.Primitives.ActionBase.CommandTarget"/> property. By default, this will return baseValue.</returns>
        protected virtual object CoerceCommandTarget(object baseValue)
        {
            return baseValue;
        }


        /// <summary>
        /// Parameters that will be passed to the Command property to execute
        /// </summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Forwards to CommandParameterChanged, whose default re-evaluates CanExecute with the new
        /// parameter.
        /// </summary>
        private static void CommandParameterPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ActionBase action = o as ActionBase;
            if (action != null)
                action.CommandParameterChanged(e);
        }

        /// <summary>
        /// Called when the <see cref="P:System.Windows.Primitives.ActionBase.CommandParameter"/> property changes.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void CommandParameterChanged(DependencyPropertyChangedEventArgs e)
        {
            UpdateCanExecute();
        }

        /// <summary>
        /// Delegates to the virtual CoerceCommandParameter; with no override the value is kept as
        /// is.
        /// </summary>
        private static object CommandParameterPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            ActionBase instance = d as ActionBase;
            if (instance != null)
            {
                return instance.CoerceCommandParameter(baseValue);
            }

            return baseValue;
        }

        /// <summary>
        ///  Called when the <see cref="P:System.Windows.Primitives.ActionBase.CommandParameter"/> needs to be coerced.
        /// </summary>
        /// <param name="baseValue">Value of the <see cref="P:System.Windows.Primitives.ActionBase.CommandParameter"/> after a call to <see cref="M:System.Windows.Primitives.ActionBase.CommandParameterPropertyCoerceValue(System.Windows.DependencyObject,System.Object)"/> is made.</param>
        /// <returns>New value of the coerced <see cref="P:System.Windows.Primitives.ActionBase.CommandParameter"/> property. By default, this will return baseValue</returns>
        protected virtual object CoerceCommandParameter(object baseValue)
        {
            return baseValue;
        }

        /// <summary>
        /// Clearing Command runs CommandChanged, which removes this action's handler from the old
        /// command's CanExecuteChanged, so that command's event no longer holds a delegate pointing
        /// at this action.
        /// </summary>
        protected internal virtual void DoFinalize()
        {
            Command = null;
        }

        /// <summary>
        /// Empty hook called by CanExecute just before CommandTarget is read for a routed command,
        /// so a subclass can assign the target on demand.
        /// </summary>
        internal virtual void SetCommandTarget()
        { }

        /// <summary>
        /// During this method the action can tell if it can execute command sources wich.
        /// Shared command logic
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "CommandSources cast")]
        public bool CanExecute(object parameter)
        {
            // The final result always comes from the branches below. With no Command the result is
            // true. The result is also stored in InternalCanExecute, so calling CanExecute can
            // change IsEnabled.
            bool canExecute = false;
            if (this._canExecuteBasedOnRequerySuggested)
            {
                AllowCanExecutePropagation(parameter, ref canExecute);
            }

            if (this.Command != null)
            {
                object commandParameter = this.CommandParameter;
                // Example: with a TextBox as argument, CommandParameter is kept and the TextBox
                // can serve as target. With the argument "abc", "abc" replaces CommandParameter.
                // With a null argument, CommandParameter is used.
                IInputElement actionCommandTarget = parameter as IInputElement;
                if (parameter != null && actionCommandTarget == null)
                {
                    commandParameter = parameter;
                }
                
                // With a Presenter set, the command always receives a UIManagerContext, even when
                // the parameter being wrapped is null.
                if (this.Presenter != null)
                {
                    commandParameter = new UIManagerContext(commandParameter, this.Presenter);
                }

                RoutedCommand routedCommand = this.Command as RoutedCommand;
                if (routedCommand != null)
                {
                    SetCommandTarget();
                    IInputElement commandTarget = this.CommandTarget;

                    // CommandTarget wins when set. Otherwise the IInputElement argument is used,
                    // except for actions under a contextual tab group, which never take their
                    // target from the argument.
                    if (parameter != null && commandTarget == null && !IsContextualToolBarAction)
                    {
                        commandTarget = actionCommandTarget;
                    }
                    canExecute = routedCommand.CanExecute(commandParameter, commandTarget);
                }
                else
                {
                    canExecute = this.Command.CanExecute(commandParameter);
                }
            }
            else
            {
                canExecute = true;
            }

            // The setter re-coerces IsEnabled only when the stored value actually changes.
            this.InternalCanExecute = canExecute;

            return canExecute;
        }

        /// <summary>
        /// Walks Parent links starting from this action. It is true when this action or any
        /// ancestor is a ToolBarContextualTabGroupAction, and false for actions that are not
        /// ToolBarActionBase.
        /// </summary>
        private bool IsContextualToolBarAction 
        {
            get 
            {
                if (!_isContextualToolBarAction.HasValue)
                {
                    ToolBarActionBase parentAction = this as ToolBarActionBase;
                    while (parentAction != null && !(parentAction is ToolBarContextualTabGroupAction))
                    {
                        parentAction = parentAction.Parent;
                    }
                    _isContextualToolBarAction = (parentAction != null) ? true : false;
                }

                return _isContextualToolBarAction.Value;
            }
        }

        /// <summary>
        /// Propagate can execute to all sub actions.
        /// </summary>
        /// <param name="parameter">Parameter sent to the can execute.</param>
        protected virtual bool AllowCanExecutePropagation(object parameter, ref bool responseIfNotAllow)
        {
            if (this.Visibility == Visibility.Visible)
            {
                return true;
            }

            responseIfNotAllow = false;
            return false;
        }
        /// <summary>
        /// Get internal CanExecuteChangedEvent
        /// </summary>
        internal EventHandler CanExecuteChangedInternal
        {
            // Exposes the private delegate to internal code. It stays null while no one subscribed
            // with the static flag on, because with the flag off, handlers go to
            // CommandManager.RequerySuggested instead.
            get { return _canExecuteChanged; }
        }

        /// <summary>
        /// Occurs is the command execution state change.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "PropertyGridPanel cast")]
        public event EventHandler CanExecuteChanged
        {
            // The destination depends on the flag at the moment of subscription. A handler is only
            // removed if the flag has the same value at removal as it had when the handler was
            // added.
            add
            {
                if (CanUseCanExecuteChangedCommand)
                {
                    this._canExecuteChanged += value;
                }
                else
                {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (CanUseCanExecuteChangedCommand)
                {
                    this._canExecuteChanged -= value;
                }
                else
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        /// <summary>
        /// AfterExecuteEvent
        /// </summary>
        public event EventHandler AfterExecute;

        /// <summary>
        /// User implementation of the command execution style.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // The order is OnBeforeExecute, then the command, then OnAfterExecute, and both hooks
            // run even when Command is null. Execute does not consult CanExecute or IsEnabled. An
            // exception from the command skips OnAfterExecute and AfterExecute.
            OnBeforeExecute();

            if (this.Command != null)
            {
                object commandParameter = this.CommandParameter;
                IInputElement actionCommandTarget = parameter as IInputElement;
                // Same argument rules as CanExecute: an IInputElement argument is a target
                // candidate, and any other non-null argument replaces CommandParameter.
                if (parameter != null && actionCommandTarget == null)
                {
                    commandParameter = parameter;
                }
                
                if (this.Presenter != null)
                {
                    commandParameter = new UIManagerContext(commandParameter, this.Presenter);
                }

                RoutedCommand routedCommand = this.Command as RoutedCommand;
                if (routedCommand != null)
                {
                    IInputElement commandTarget = this.CommandTarget;
                    // As in CanExecute, an explicit CommandTarget takes priority, and contextual
                    // toolbar actions never use the argument as target.
                    if (parameter != null && commandTarget == null && !IsContextualToolBarAction)
                    {
                        commandTarget = actionCommandTarget;
                    }
                    routedCommand.Execute(commandParameter, commandTarget);
                }
                else
                {
                    this.Command.Execute(commandParameter);
                }
            }

            OnAfterExecute();
        }

        /// <summary>
        /// Raises AfterExecute with this action as sender. Subclasses overriding this decide
        /// whether the event still fires.
        /// </summary>
        protected virtual void OnAfterExecute()
        {
            if (AfterExecute != null)
            {
                AfterExecute(this, new EventArgs());
            }
        }

        /// <summary>
        /// Empty hook that runs before the command; subclasses use it to prepare state.
        /// </summary>
        protected virtual void OnBeforeExecute()
        { }

        /// <summary>
        /// The UI presenter of the invoking <see cref="P:Lanlavik.Windows.Primitives.ActionBase.Presenter"/>.
        /// </summary>
        public virtual UIPresenterBase Presenter
        {
            // A non-null Presenter makes CanExecute and Execute wrap the parameter in a
            // UIManagerContext carrying this presenter.
            get { return this._presenter; }
            set { this._presenter = value; }
        }

        /// <summary>
        /// Field for the UIPresenter
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields", Justification = "UiPresenter it used in inherited class")]
        protected UIPresenterBase _presenter;

        /// <summary>
        /// Les keys binding
        /// </summary>
        public KeyBinding KeyBinding
        {
            // Only stored here; this class neither registers nor reads the binding.
            get { return _keyBinding; }
            set { _keyBinding = value; }
        }

        private KeyBinding _keyBinding;

        /// <summary>
        /// La gestion des touches de raccourci
        /// </summary>
        public string KeyGestureText
        {

            // Returns the display string of the first KeyGesture found in the InputGestures of a
            // RoutedCommand or ExtendedCommand, formatted for the current culture, such as Ctrl+S.
            // Mouse gestures are skipped. When no key gesture exists, the set text is returned,
            // which is empty by default.
            get
            {
                InputGestureCollection inputs = null;
                RoutedCommand routedCmd = this.Command as RoutedCommand;
                if (routedCmd != null)
                {
                    inputs = routedCmd.InputGestures;
                }
                else
                {
                    ExtendedCommand extendedCmd = this.Command as ExtendedCommand;
                    if (extendedCmd != null)
                    {
                        inputs = extendedCmd.InputGestures;
                    }
                }

                string displayString = this._keyGestureText;

                if (inputs != null && inputs.Count > 0)
                {
                    for (int i = 0; i < inputs.Count; i++)
                    {
                        KeyGesture gesture = inputs[i] as KeyGesture;
                        if (gesture != null)
                        {
                            displayString = gesture.GetDisplayStringForCulture(CultureInfo.CurrentCulture); break;
                        }
                    }
                }

                return displayString;
            }
            // The stored text is only a fallback; it is ignored whenever the command carries a
            // KeyGesture.
            set { this._keyGestureText = value; }
        }

        /// <summary>
        /// Textual representation of the KeyGesture of the Action.
        /// </summary>
        private string _keyGestureText = string.Empty;

        /// <summary>
        /// If the Command associated with the ActionBase is a IDescriptorCommand, the desired refresh method.
        /// </summary>
        private bool _canExecuteBasedOnRequerySuggested = false;

        /// <summary>
        /// The handler delegate is created once and reused, so UnhookCommand removes the same
        /// instance it added. The refresh evaluates the command just assigned, because the property
        /// already holds it.
        /// </summary>
        private void HookCommand(ICommand command)
        {
            if (CanExecuteChangedHandler == null)
            {
                CanExecuteChangedHandler = new EventHandler(OnCanExecuteChanged);
            }
            command.CanExecuteChanged += CanExecuteChangedHandler;
            UpdateCanExecute();
        }

        /// <summary>
        /// When this runs from CommandChanged, Command already holds the new value, so the refresh
        /// evaluates the new command. If Command was cleared, the cached state becomes true.
        /// </summary>
        private void UnhookCommand(ICommand command)
        {
            if (CanExecuteChangedHandler != null)
            {
                command.CanExecuteChanged -= CanExecuteChangedHandler;
            }
            UpdateCanExecute();
        }

        /// <summary>
        /// With subscribers and the flag on, the event is forwarded with the inner command as
        /// sender, and listeners are expected to call CanExecute again. Otherwise the cached state
        /// is refreshed here so IsEnabled still follows the command.
        /// </summary>
        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            if (_canExecuteChanged != null && ActionBase.CanUseCanExecuteChangedCommand)
            {
                _canExecuteChanged(sender, e);
            }
            else
            {
                UpdateCanExecute();
            }
        }

        /// <summary>
        /// Passes CommandParameter as the argument, so CanExecute keeps the same parameter, and an
        /// IInputElement parameter also becomes the target fallback. With no command, the cache is
        /// set to true without calling CanExecute.
        /// </summary>
        private void UpdateCanExecute()
        {
            if (Command != null)
            {
                InternalCanExecute = CanExecute(CommandParameter);
            }
            else
            {
                InternalCanExecute = true;
            }
        }

        /// <summary>
        /// Unlike CanExecute, this returns false when there is no command, and it writes nothing
        /// into InternalCanExecute. For a routed command, the target is CommandTarget, then this
        /// object if it is an IInputElement, then the focused element in the focus scope of the
        /// active application window.
        /// </summary>
        private bool CanExecuteCommandSource()
        {
            bool canExecute = false;
            if (this._canExecuteBasedOnRequerySuggested)
            {
                AllowCanExecutePropagation(null, ref canExecute);
            }

            if (this.Command == null)
            {
                return false;
            }

            object commandParameter = this.CommandParameter;
            IInputElement commandTarget = this.CommandTarget;

            RoutedCommand routedCommand = this.Command as RoutedCommand;
            if (routedCommand != null)
            {
                if (commandTarget == null)
                {
                    commandTarget = this as IInputElement;
                    if (commandTarget == null && Application.Current != null && Application.Current.Windows.Count > 0)
                    {
                        Window wdw = Application.Current.Windows.Cast<Window>().SingleOrDefault(x => x.IsActive);
                        if (wdw != null)
                        {
                            commandTarget = FocusManager.GetFocusedElement(FocusManager.GetFocusScope(wdw));
                        }
                    }
                }
                return routedCommand.CanExecute(commandParameter, commandTarget);
            }

            return this.Command.CanExecute(commandParameter);
        }

        /// <summary>
        /// Example: IsEnabled set to true and CanExecute returns false, so _canExecute becomes
        /// false. CoerceValue then makes IsEnabled read false. When CanExecute later returns true,
        /// IsEnabled reads true again, because the set value was kept as the base value.
        /// </summary>
        private bool InternalCanExecute
        {
            set
            {
                if (value != this.InternalCanExecute)
                {
                    this._canExecute = value;
                    CoerceValue(IsEnabledProperty);
                }
            }
            get
            {
                return this._canExecute;
            }
        }

        /// <summary>
        /// Hands the incoming value to the virtual OnIsEnabledChanging, which combines it with the
        /// cached command state.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "ActionBase cast")]
        private static object IsEnabledPropertyCoerce(DependencyObject o, object value)
        {
            bool newValue = (bool)value;

            ActionBase action = o as ActionBase;
            if (action != null)
            {
                return action.OnIsEnabledChanging(newValue);
            }

            return newValue;
        }

        /// <summary>
        /// A false value always stays false. A true value is replaced by IsEnabledCore, so the
        /// effective IsEnabled is the logical AND of the set value and the command state.
        /// </summary>
        protected virtual bool OnIsEnabledChanging(bool isEnabled)
        {
            if (!isEnabled)
            {
                return false;
            }

            return this.IsEnabledCore;
        }

        /// <summary>
        /// By default this is the last CanExecute result. Overrides can add further conditions
        /// without changing the coercion.
        /// </summary>
        protected virtual bool IsEnabledCore
        {
            get
            {
                return this.InternalCanExecute;
            }
        }

        /// <summary>
        /// The rights default state hides the action, in line with the Hidden default set in the
        /// static constructor.
        /// </summary>
        void IComponentFunction.SetDefaultState()
        {
            this.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Goes through the dependency property, so visibility coercion and change notifications
        /// also run when FunctionManager sets it.
        /// </summary>
        Visibility IComponentFunction.Visibility
        {
            get
            {
                return this.Visibility;
            }
            set
            {
                this.Visibility = value;
            }
        }

        /// <summary>
        /// Every right type other than FullAccess sets IsEnabled to false. FullAccess sets true,
        /// which still ends up false if the command cannot execute.
        /// </summary>
        void IComponentFunction.UpdatedVisualRights(Lanlavik.Rights.RightType rightType)
        {
            this.IsEnabled = rightType == Lanlavik.Rights.RightType.FullAccess;
        }

        /// <summary>
        /// Can execute field
        /// </summary>
        private bool _canExecute = true;
        /// <summary>
        /// Holds subscribers added while CanUseCanExecuteChangedCommand was on; invoked from
        /// OnCanExecuteChanged.
        /// </summary>
        private EventHandler _canExecuteChanged;
        /// <summary>
        /// Created on first HookCommand and kept for the action's lifetime, so every command is
        /// hooked and unhooked with this same delegate.
        /// </summary>
        private EventHandler CanExecuteChangedHandler;

        /// <summary>
        /// ToString de l'action
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // With no Header, an empty string is returned rather than the type name.
            if (Header != null)
                return Header.ToString();
            return "";
        }
    }
}
