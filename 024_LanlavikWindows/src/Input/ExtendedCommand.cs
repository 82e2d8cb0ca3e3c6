/*
 * Base class for commands that carry their own keyboard and mouse gestures and choose how
 * CanExecuteChanged is raised. Its static constructor installs class handlers for key-down,
 * mouse-down and mouse-wheel on UIElement, UIElement3D and ContentElement. TranslateInput then
 * looks for commands on the element that got the input: its command source, its command list, its
 * context menu items or its input bindings. Each is unwrapped to an ExtendedCommand, and the first
 * active one with a matching gesture whose CanExecute passes is run. The CanExecuteTrigger fixed
 * at construction decides change notification: Automatic relays CommandManager.RequerySuggested,
 * Explicit raises only on Refresh, and None drops subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Commands.Behavior;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Input
{
    public abstract class ExtendedCommand : IDescriptorCommand, ICommand, IActiveAware
    {
        /// <summary>
        /// Mouse-down is registered with handledEventsToo set to true, so OnMouseDownThunk is
        /// reached even for handled events and tests Handled itself. The key-down and wheel
        /// handlers receive only unhandled events.
        /// </summary>
        private static void RegisterEvents(Type type)
        {
            EventManager.RegisterClassHandler(type, Keyboard.KeyDownEvent, new KeyEventHandler(OnKeyDownThunk));
            EventManager.RegisterClassHandler(type, Mouse.MouseDownEvent, new MouseButtonEventHandler(OnMouseDownThunk), true);
            EventManager.RegisterClassHandler(type, Mouse.MouseWheelEvent, new MouseWheelEventHandler(OnMouseWheelThunk));
        }

        /// <summary>
        /// Runs once, before the type is first used, and from then on gesture translation applies
        /// to every element deriving from the three registered base types.
        /// </summary>
        static ExtendedCommand()
        {
            RegisterEvents(typeof(UIElement));
            RegisterEvents(typeof(UIElement3D));
            RegisterEvents(typeof(ContentElement));
        }

        private readonly List<EventHandler> _requerySuggestedEventHandlers = new List<EventHandler>();

        private readonly string _commandName = string.Empty;
        private readonly CanExecuteTrigger _canExecuteTrigger = CanExecuteTrigger.Automatic;

        private ExtendedCommand()
        {
        }
        /// <summary>
        /// Uses the Automatic trigger by default.
        /// </summary>
        public ExtendedCommand(string commandName, Type commandOwnerType, params IExtendedInputGesture[] inputGestures)
            : this(commandName, commandOwnerType, CanExecuteTrigger.Automatic,
            inputGestures)
        {
        }
        /// <summary>
        /// Gestures are stored only when at least one is given; otherwise InputGestures creates an
        /// empty collection on first read.
        /// </summary>
        public ExtendedCommand(string commandName, Type commandOwnerType, CanExecuteTrigger canExecuteTrigger, params IExtendedInputGesture[] inputGestures)
            : this()
        {
            _commandName = commandName;
            _commandOwnerType = commandOwnerType;
            _canExecuteTrigger = canExecuteTrigger;

            if (inputGestures != null && inputGestures.Length > 0)
            {
                _inputGestures = new InputGestureCollection(inputGestures);
            }
        }
        #region Input Gesture support
        [SecurityCritical]
        private static void OnKeyDownThunk(object sender, KeyEventArgs e)
        {
            ExtendedCommand.TranslateInput((IInputElement)sender, e);
        }
        
        [SecurityCritical]
        private static void OnMouseDownThunk(object sender, MouseButtonEventArgs e)
        {
            if (!e.Handled)
            {
                ExtendedCommand.TranslateInput((IInputElement)sender, e);
            }
        }

        [SecurityCritical]
        private static void OnMouseWheelThunk(object sender, MouseWheelEventArgs e)
        {
            ExtendedCommand.TranslateInput((IInputElement)sender, e);
        }

        /// <summary>
        /// Null or disabled targets are ignored. Sources are tried in a fixed order, and the search
        /// stops as soon as a command sets Handled. The order is the element's own command, each
        /// command from an ICommandSourceList, and, for a context menu, each item translated in
        /// turn, after which the method returns without checking the menu's input bindings. Last
        /// come the input bindings of a UIElement, UIElement3D or ContentElement. An Action with a
        /// Container hands the input to that container instead.
        /// </summary>
        [SecurityCritical]
        private static void TranslateInput(IInputElement targetElement, InputEventArgs inputEventArgs)
        {
            if (targetElement == null || inputEventArgs == null)
            {
                return;
            }
            if (!targetElement.IsEnabled)
            {
                return;
            }
            ICommandSource commandSource = targetElement as ICommandSource;
            if (commandSource != null)
            {
                ExtendedCommand.LaunchCommand(targetElement, commandSource, inputEventArgs);
                if (inputEventArgs.Handled)
                {
                    return;
                }
            }
            ICommandSourceList sourceList = targetElement as ICommandSourceList;
            if (sourceList != null)
            {
                Dictionary<ICommand, object> commands = sourceList.GetCommands();
                foreach (KeyValuePair<ICommand, object> commandAndParameter in commands)
                {
                    ExtendedCommand.LaunchCommand(targetElement, commandAndParameter.Key, commandAndParameter.Value, inputEventArgs);
                    if (inputEventArgs.Handled)
                    {
                        return;
                    }
                }
            }
            ContextMenu contextMenu = targetElement as ContextMenu;
            if (contextMenu != null)
            {
                foreach (object menuItem in contextMenu.Items)
                {
                    // Items that are not an IInputElement become null, which the recursive call
                    // ignores.
                    IInputElement inputElement = menuItem as IInputElement;
                    ExtendedCommand.TranslateInput(inputElement, inputEventArgs);
                    if (inputEventArgs.Handled)
                    {
                        return;
                    }
                }
                return;
            }
            InputBindingCollection inputBindings = null;
            UIElement uiElement = targetElement as UIElement;
            if (uiElement != null)
            {
                inputBindings = uiElement.InputBindings;
            }
            else
            {
                Action action = targetElement as Action;
                if (action != null)
                {
                    if (action.Container != null)
                    {
                        ExtendedCommand.TranslateInput(action.Container as IInputElement, inputEventArgs);
                        return;
                    }
                }
                else
                {
                    UIElement3D uiElement3D = targetElement as UIElement3D;
                    if (uiElement3D != null)
                    {
                        inputBindings = uiElement3D.InputBindings;
                    }
                    else
                    {
                        ContentElement contentElement = targetElement as ContentElement;
                        if (contentElement != null)
                        {
                            inputBindings = contentElement.InputBindings;
                        }
                    }
                }
            }
            if (inputBindings != null && inputBindings.Count > 0)
            {
                foreach (InputBinding inputBinding in inputBindings)
                {
                    ExtendedCommand.LaunchCommand(targetElement, inputBinding, inputEventArgs);
                    if (inputEventArgs.Handled)
                    {
                        return;
                    }
                }
            }
        }

        private static void LaunchCommand(IInputElement targetElement, ICommandSource commandSource, InputEventArgs inputEventArgs)
        {
            ICommand command = commandSource.Command;
            object commandParameter = commandSource.CommandParameter;
            ExtendedCommand.LaunchCommand(targetElement, command, commandParameter, inputEventArgs);
        }

        /// <summary>
        /// Only active commands with at least one gesture are considered. A matching gesture still
        /// needs CanExecute with the same parameter to pass before Execute runs, and only then is
        /// the input marked handled. An inactive command with a matching gesture therefore leaves
        /// the event unhandled for the sources tried after it.
        /// </summary>
        private static void LaunchCommand(IInputElement targetElement, ICommand command, object commandParameter, InputEventArgs inputEventArgs)
        {
            ExtendedCommand extendedCommand = GetExtendedCommand(command);
            if (extendedCommand != null && extendedCommand.IsActive && extendedCommand.InputGestures.Count > 0)
            {
                InputGesture inputGesture = extendedCommand.FindMatch(targetElement, inputEventArgs);
                if (inputGesture != null && extendedCommand.CanExecute(commandParameter))
                {
                    extendedCommand.Execute(commandParameter);
                    inputEventArgs.Handled = true;
                }
            }
        }

        /// <summary>
        /// Unwraps one level only: a CommandReference or an ICommandSource yields its Command when
        /// that is an ExtendedCommand. Anything else gives null, and the caller skips it.
        /// </summary>
        private static ExtendedCommand GetExtendedCommand(ICommand command)
        {
            ExtendedCommand extendedCommand = command as ExtendedCommand;
            if (extendedCommand == null)
            {
                CommandReference commandReference = command as CommandReference;
                if (commandReference != null)
                {
                    extendedCommand = (commandReference.Command as ExtendedCommand);
                }
                else
                {
                    ICommandSource commandSource = command as ICommandSource;
                    if (commandSource != null)
                    {
                        extendedCommand = (commandSource.Command as ExtendedCommand);
                    }
                }
            }
            return extendedCommand;
        }

        /// <summary>
        /// Scans from the last gesture to the first, so when two gestures match, the later one in
        /// the collection is returned.
        /// </summary>
        private InputGesture FindMatch(object targetElement, InputEventArgs inputEventArgs)
        {
            for (int i = InputGestures.Count - 1; i >= 0; i--)
            {
                InputGesture inputGesture = InputGestures[i];
                if (inputGesture.Matches(targetElement, inputEventArgs))
                {
                    return inputGesture;
                }
            }
            return null;
        }
        #endregion

        #region IsActive

        /// <summary>
        /// Raised by the IsActive setter only when the value actually changes.
        /// </summary>
        public event EventHandler IsActiveChanged;
        protected void OnIsActiveChanged()
        {
            if (IsActiveChanged != null)
            {
                IsActiveChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region CanExecuteChanged

        /// <summary>
        /// The readonly trigger makes add and remove always take the same branch. Explicit adds to
        /// a private delegate raised by Refresh. Automatic keeps handlers in a list, subscribes to
        /// CommandManager.RequerySuggested when the first one arrives and unsubscribes when the
        /// list empties, so a command holds one such subscription however many controls listen.
        /// None discards the handler, so its listener never hears of changes. Under Automatic, null
        /// handlers are ignored.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                switch (CanExecuteTrigger)
                {
                    case CanExecuteTrigger.Explicit:
                        _canExecutedChanged += value;
                        break;
                    case CanExecuteTrigger.Automatic:
                        if (value != null)
                        {
                            _requerySuggestedEventHandlers.Add(value);
                            if (_requerySuggestedEventHandlers.Count == 1)
                            {
                                CommandManager.RequerySuggested += CommandManager_RequerySuggested;
                            }
                        }
                        break;
                    case CanExecuteTrigger.None:
                        break;
                    default:
                        break;
                }
            }
            remove
            {
                switch (CanExecuteTrigger)
                {
                    case CanExecuteTrigger.Explicit:
                        _canExecutedChanged -= value;
                        break;
                    case CanExecuteTrigger.Automatic:
                        if (value != null)
                        {
                            _requerySuggestedEventHandlers.Remove(value);
                            if(_requerySuggestedEventHandlers.Count == 0)
                            {
                                CommandManager.RequerySuggested -= CommandManager_RequerySuggested;
                            }
                        }
                        break;
                    case CanExecuteTrigger.None:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Calls each listed handler with the RequerySuggested sender and arguments, but skips one
        /// whose target can be traced to a FrameworkElement that is hidden or not yet loaded.
        /// Handlers whose target cannot be found are always called.
        /// </summary>
        private void CommandManager_RequerySuggested(object sender, EventArgs e)
        {
            foreach (EventHandler eventHandler in _requerySuggestedEventHandlers)
            {
                bool needExecute = true;
                FrameworkElement targetComponent = GetTargetComponent(eventHandler);
                if (targetComponent != null)
                {
                    if (!targetComponent.IsVisible)
                    {
                        needExecute = false;
                    }
                    else if (!targetComponent.IsLoaded)
                    {
                        needExecute = false;
                    }
                }
                if (needExecute)
                {
                    eventHandler(sender, e);
                }
            }
        }
		
        /// <summary>
        /// Returns an element only when HandlerSinkHelper recognizes the handler as a handler sink
        /// and its real target is a FrameworkElement; any other handler gives null.
        /// </summary>
        private static FrameworkElement GetTargetComponent(EventHandler handler)
        {
            FrameworkElement returnValue = null;
            if (handler != null)
            {
                // On test le fait que le gestionnaire de l'événement soit un camouflage établit par la cmd/
                // mecanisme de clipboard cf WPF4
                if (HandlerSinkHelper.IsHandlerSink(handler))
                {
                    // Dans ce cas le delegate cible est le vrai gestionnaire de l'événement
                    // On est sur qu'il est décrit par un delegate EventHandler
                    returnValue = HandlerSinkHelper.FindRealTargetFromHandlerSinkEventHandler(handler) as FrameworkElement;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Raises only under the Explicit trigger; under None and Automatic it does nothing.
        /// </summary>
        protected void OnCanExecuteChanged()
        {
            if (_canExecutedChanged != null && CanRefreshable)
            {
                _canExecutedChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region InputGestures

        private InputGestureCollection _inputGestures;
        /// <summary>
        /// Created lazily so a read never returns null; LaunchCommand skips commands whose
        /// collection is empty.
        /// </summary>
        internal InputGestureCollection InputGestures
        {
            get
            {
                if (_inputGestures == null)
                {
                    _inputGestures = new InputGestureCollection();
                }
                return _inputGestures;
            }
        }

        public string CommandName
        {
            get { return _commandName; }
        }

		public Type CommandOwnerType
		{
			get { return _commandOwnerType; }
		}

        #endregion

        #region BasedOnRequerySuggested
        /// <summary>
        /// True only for Automatic, the trigger relayed from CommandManager; a value outside the
        /// three known ones throws NotSupportedException.
        /// </summary>
        internal bool BasedOnRequerySuggested
        {
            get
            {
                switch (CanExecuteTrigger)
                {
                    case CanExecuteTrigger.None:
                    case CanExecuteTrigger.Explicit:
                        return false;
                    case CanExecuteTrigger.Automatic:
                        return true;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        bool IDescriptorCommand.BasedOnRequerySuggested
        {
            get { return BasedOnRequerySuggested; }
        }
        #endregion

        #region CanRefreshable
        /// <summary>
        /// True only for Explicit, matching the check in OnCanExecuteChanged; unknown values throw
        /// NotSupportedException.
        /// </summary>
        internal bool CanRefreshable
        {
            get
            {
                switch (CanExecuteTrigger)
                {
                    case CanExecuteTrigger.Explicit:
                        return true;
                    case CanExecuteTrigger.None:
                    case CanExecuteTrigger.Automatic:
                        return false;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        bool IDescriptorCommand.CanRefreshable
        {
            get { return CanRefreshable; }
        }
        #endregion

        #region CanRequery

        public CanExecuteTrigger CanExecuteTrigger
        {
            get { return _canExecuteTrigger; }
        }
        #endregion

        #region IsActive

        /// <summary>
        /// Starts true; setting it to false makes LaunchCommand skip this command when matching
        /// gestures.
        /// </summary>
        private bool _isActive = true;

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    OnIsActiveChanged();
                }
            }
        } 

        #endregion
		
        public abstract bool CanExecute(object parameter);
        public abstract void Execute(object parameter);

        // Fields
        private readonly Type _commandOwnerType;
        private EventHandler _canExecutedChanged;

        /// <summary>
        /// Public way to raise CanExecuteChanged, effective only under the Explicit trigger.
        /// </summary>
        public void Refresh()
        {
            OnCanExecuteChanged();
        }
    }
}
