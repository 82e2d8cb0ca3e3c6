using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls.Lookups.Internal;
using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Controls
{
    partial class Lookup
    {
        /// <summary>
        /// Passed to PrepareCommit handlers to tell an update-source request apart from a cancel.
        /// </summary>
        internal class PrepareCommitEventArgs : EventArgs
        {
            private readonly PrepareCommitTrigger _trigger;

            public PrepareCommitEventArgs(PrepareCommitTrigger trigger)
            {
                _trigger = trigger;
            }

            internal PrepareCommitTrigger Trigger
            {
                get { return _trigger; }
            }
        }

        /// <summary>
        /// Called before the update of the source
        /// </summary>
        internal enum PrepareCommitTrigger
        {
            UpdateSource = 1,
            Cancel = 2
        }

        #region Events

        #region Closed Events

        /// <summary>
        /// Uses the RoutedEvent system to raise the closed event
        /// </summary>
        public static RoutedEvent ClosedEvent = EventManager.RegisterRoutedEvent("Closed", RoutingStrategy.Bubble, typeof(EventHandler), typeof(Lookup));

        /// <summary>
        /// Occurs when the ui lookup component is closed.
        /// </summary>
        public event EventHandler Closed
        {
            add { AddHandler(ClosedEvent, value); }
            remove { RemoveHandler(ClosedEvent, value); }
        }

        #endregion

        #region Closing Events

        /// <summary>
        /// Uses the RoutedEvent system to raise the closing event
        /// </summary>
        public static RoutedEvent ClosingEvent = EventManager.RegisterRoutedEvent("Closing", RoutingStrategy.Bubble, typeof(EventHandler), typeof(Lookup));

        /// <summary>
        /// Occurs before the ui lookup component is closed.
        /// </summary>
        public event EventHandler Closing
        {
            add { AddHandler(ClosingEvent, value); }
            remove { RemoveHandler(ClosingEvent, value); }
        }

        #endregion

        #region Showed Events

        /// <summary>
        /// Uses the RoutedEvent system to raise the showed event
        /// </summary>
        public static RoutedEvent ShowedEvent = EventManager.RegisterRoutedEvent("Showed", RoutingStrategy.Bubble, typeof(EventHandler), typeof(Lookup));

        /// <summary>
        /// Occurs when the ui lookup component is showed.
        /// </summary>
        public event EventHandler Showed
        {
            add { AddHandler(ShowedEvent, value); }
            remove { RemoveHandler(ShowedEvent, value); }
        }

        #endregion

        #region Showing Events

        /// <summary>
        /// This is a plain CLR event, not routed, so handlers can set Cancel. OnShowing raises it
        /// only when nothing earlier cancelled.
        /// </summary>
        event EventHandler<CancelEventArgs> showing;

        /// <summary>
        /// Occurs when the ui lookup component is showing. 
		/// Cancel the event will prevent the control to display popup.
        /// </summary>
        public event EventHandler<CancelEventArgs> Showing
        {
            add { showing += value; }
            remove { showing -= value; }
        }

        #endregion

        #region Commited Events

        /// <summary>
        /// Uses the RoutedEvent system to raise the Commited event
        /// </summary>
        public static RoutedEvent CommitedEvent = EventManager.RegisterRoutedEvent("Commited", RoutingStrategy.Bubble, typeof(EventHandler), typeof(Lookup));

        /// <summary>
        /// Occurs when the selection is commited.
        /// </summary>
        public event EventHandler Commited
        {
            add { AddHandler(CommitedEvent, value); }
            remove { RemoveHandler(CommitedEvent, value); }
        }

        #endregion

        #region Commiting Events

        /// <summary>
        /// Uses the RoutedEvent system to raise the Commiting event
        /// </summary>
        public static RoutedEvent CommitingEvent = EventManager.RegisterRoutedEvent("Commiting", RoutingStrategy.Bubble, typeof(EventHandler), typeof(Lookup));

        /// <summary>
        /// Occurs when the selection is commiting.
        /// </summary>
        public event EventHandler Commiting
        {
            add { AddHandler(CommitingEvent, value); }
            remove { RemoveHandler(CommitingEvent, value); }
        }

        #endregion

        #region GotKeyboardFocus Events

        /// <summary>
        /// Occurs when the keyboard's focus changed from another controls
        /// </summary>
        public event EventHandler<LookupGotKeyboardFocusEventArgs> GotKeyboardFocus;

        #endregion

        #region PrepareCommit Events

        /// <summary>
        /// Occurs when the UpdateSource is called
        /// </summary>
        internal event EventHandler<PrepareCommitEventArgs> PrepareCommit;

        #endregion

        #region PrepareShow Events

        /// <summary>
        /// Occurs when the lookup well prpare its show
        /// </summary>
        internal event EventHandler PrepareShow;

        #endregion PrepareShow Events

        #region SelectedTextChanging Events

        internal event EventHandler<LookupTextChangedArgs> SelectedTextChanging;

        #endregion

        #region LookupInFormSynchronized

        /// <summary>
        /// Raised when synchronization of LINK2 or LIST2 in a LookupInForm is complete
        /// </summary>
        internal event EventHandler<EventArgs> LookupInFormSynchronized;

        /// <summary>
        /// Notify parent that synchronization of LINK2 or LIST2 in a LookupInForm is complete
        /// </summary>
        internal void NotifyLookupInFormSynchronized()
        {
            if (this.LookupInFormSynchronized != null)
                this.LookupInFormSynchronized(this, new EventArgs());
        }

        #endregion

        #endregion

        #region Commands

        /// <summary>
        /// Set only while ClearSelection blanks the text, so text-change handlers can tell a clear
        /// apart from an edit.
        /// </summary>
        private bool _isClearingSelection = false;

        #region Close

        /// <summary>
        /// Gets a command to close the lookup manager that is associated with the element provided by the parameter
        /// </summary>
        public static DelegateCommand<ILookupManagerProvider> CloseLookupCommand
        {
            get
            {
                if (_closeLookupCommand == null)
                    _closeLookupCommand = new DelegateCommand<ILookupManagerProvider>("CloseLookupCommand", typeof(Lookup), CloseLookupCommand_Execute);
                return _closeLookupCommand;
            }
        }

        private static DelegateCommand<ILookupManagerProvider> _closeLookupCommand;

        /// <summary>
        /// Closing is still guarded by the manager's own CanExecute, because the command itself has
        /// no CanExecute delegate.
        /// </summary>
        private static void CloseLookupCommand_Execute(ILookupManagerProvider parameter)
        {
            LookupManagerBase manager = GetLookupManager(parameter);
            if (manager != null && manager.CloseLookupCommand_CanExecute(parameter))
                manager.OnCloseExecutedInternal(parameter);
        }

        #endregion

        #region Show

        /// <summary>
        /// Gets a command to show the lookup manager that is associated with the element provided by the parameter
        /// </summary>
        public static DelegateCommand<ILookupManagerProvider> ShowLookupCommand
        {
            get
            {
                if (_showLookupCommand == null)
                    _showLookupCommand = new DelegateCommand<ILookupManagerProvider>("ShowLookupCommand", typeof(Lookup), ShowLookupCommand_Executed, ShowLookupCommand_CanExecute);
                return _showLookupCommand;
            }
        }

        private static DelegateCommand<ILookupManagerProvider> _showLookupCommand;

        private static void ShowLookupCommand_Executed(ILookupManagerProvider parameter)
        {
            LookupManagerBase manager = GetLookupManager(parameter);
            if (manager != null)
                manager.OnShowExecutedInternal(parameter);
        }

        private static bool ShowLookupCommand_CanExecute(ILookupManagerProvider parameter)
        {
            // A null parameter disables the command instead of letting GetLookupManager throw.
            if (parameter == null)
                return false;
            LookupManagerBase manager = GetLookupManager(parameter);
            return manager != null && manager.ShowLookupCommand_CanExecute(parameter);
        }

        #endregion

        #region Commit

        /// <summary>
        /// Gets the command to commit selection
        /// </summary>
        public static DelegateCommand<ILookupManagerProvider> CommitSelectionCommand
        {
            get
            {
                if (_commitSelectionCommand == null)
                    _commitSelectionCommand = new DelegateCommand<ILookupManagerProvider>("CommitSelectionCommand", typeof(Lookup), CommitSelectionCommand_Execute);
                return _commitSelectionCommand;
            }
        }
        private static DelegateCommand<ILookupManagerProvider> _commitSelectionCommand;

        private static void CommitSelectionCommand_Execute(ILookupManagerProvider parameter)
        {
            LookupManagerBase manager = GetLookupManager(parameter);

            if (manager != null)
                manager.OnCommitSelectionExecutedInternal(parameter);
        }

        #endregion

        #region Cancel

        /// <summary>
        /// Gets a command to cancel selection
        /// </summary>
        public static DelegateCommand<ILookupManagerProvider> CancelSelectionCommand
        {
            get
            {
                if (_cancelSelectionCommand == null)
                    _cancelSelectionCommand = new DelegateCommand<ILookupManagerProvider>("CancelSelectionCommand", typeof(Lookup), CancelSelectionCommand_Execute);
                return _cancelSelectionCommand;
            }
        }
        private static DelegateCommand<ILookupManagerProvider> _cancelSelectionCommand;

        private static void CancelSelectionCommand_Execute(ILookupManagerProvider parameter)
        {
            LookupManagerBase manager = GetLookupManager(parameter);
            if (manager != null)
                manager.OnCancelSelectionExecutedInternal(parameter);
        }

        #endregion

        #region Clear

        /// <summary>
        /// Gets the command to clear selection
        /// </summary>
        public static DelegateCommand<Lookup> ClearSelectionCommand
        {
            get
            {
                if (_clearSelectionCommand == null)
                    _clearSelectionCommand = new DelegateCommand<Lookup>("ClearSelectionCommand", typeof(Lookup), ClearSelectionCommand_Execute);
                return _clearSelectionCommand;
            }
        }
        private static DelegateCommand<Lookup> _clearSelectionCommand;

        static void ClearSelectionCommand_Execute(Lookup lookup)
        {
            lookup.ClearSelection();
        }

        /// <summary>
        /// Any parameter that is not a manager provider throws ArgumentException, including null.
        /// </summary>
        private static LookupManagerBase GetLookupManager(object parameter)
        {
            ILookupManagerProvider elem = parameter as ILookupManagerProvider;
            if (elem != null)
                return elem.Manager;
            else
                throw new ArgumentException("The parameter should be able to provide a LookupManager !");
        }

        [SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength")]
        private void ClearSelection()
        {
            // Nothing happens when the text is already empty, so clearing an empty lookup does not
            // commit.
            if (this.SelectedText != "")
            {
                if (this.InternalTextBox != null)
                {
                    try
                    {
                        _isClearingSelection = true;
                        SelectedText = "";
                    }
                    finally
                    {
                        _isClearingSelection = false;
                    }
                }
                // The commit runs even without a text box, so the selection is still cleared
                // through the manager.
                CommitSelectionCommand.Execute(this);
            }
        }

        #endregion

        #endregion

        #region IsReadOnly dependancyProperty

        /// <summary>
        /// An unset inherited read-only value falls back to the control's own IsReadOnly.
        /// </summary>
        static object OnIsReadOnlyPropertyCoerce(DependencyObject d, object value)
        {
            if (value == DependencyProperty.UnsetValue)
                return ((Lookup)d).IsReadOnly;
            return value;
        }

        /// <summary>
        /// The inherited read-only helper drives IsReadOnly, so containers that lock their children
        /// also lock this control.
        /// </summary>
        static void OnIsReadOnlyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Lookup)d).IsReadOnly = (bool)e.NewValue;
        }

        #endregion
    }
}
