namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// RelayCommand.
    /// </summary>
    public class RelayCommand : ICommand
    {
        /// <summary>
        /// Local field that stores the method we intend to call if the execution is want, could be null.
        /// </summary>
        /// <remarks>Test if the command can be executed by delegate if the conditions are positive.</remarks>
        private Func<object, bool> _canExecute;

        /// <summary>
        /// Local field that stores the method we intend to call if the execution is want, could be null.
        /// </summary>
        /// <remarks>Execute by delegate the Action to exute if the command is valid.</remarks>
        private Action<object> _execute;

        /// <summary>
        /// Local field that stores the text of the command.
        /// </summary>
        private string _label;

        /// <summary>
        /// Local field that store if the command is static.
        /// </summary>
        private bool _isStaticCommand;

        /// <summary>
        /// Local field of the evenement.
        /// </summary>
        private EventHandler _canExecuteChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="isStatic">
        /// The is Static parameter.
        /// </param>
        /// <param name="execute">
        /// The execute command parameter.
        /// </param>
        public RelayCommand(bool isStatic, Action<object> execute)
            : this(isStatic, string.Empty, null, execute)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="isStatic">
        /// The is Static parameter.
        /// </param>
        /// <param name="canExecute">
        /// The Can execute command parameter.
        /// </param>
        /// <param name="execute">
        /// The execute command parameter.
        /// </param>
        public RelayCommand(bool isStatic, Func<object, bool> canExecute, Action<object> execute)
            : this(isStatic, string.Empty, canExecute, execute)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="isStatic">
        /// The is Static parameter.
        /// </param>
        /// <param name="label">
        /// The label of the command for the visualisation into the User Interface. 
        /// </param>
        /// <param name="execute">
        /// The execute.
        /// </param>
        public RelayCommand(bool isStatic, string label, Action<object> execute)
            : this(isStatic, label, null, execute)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="isStatic">
        /// The is Static parameter.
        /// </param>
        /// <param name="label">
        /// The label of the command for the visualisation into the User Interface. 
        /// </param>
        /// <param name="canExecute">
        /// The can Execute.
        /// </param>
        /// <param name="execute">
        /// The execute.
        /// </param>
        public RelayCommand(bool isStatic, string label, Func<object, bool> canExecute, Action<object> execute)
        {
            // These fields are assigned only here, so the static mode, label and delegates never
            // change after construction.
            this._isStaticCommand = isStatic;
            this._label = label;
            this._execute = execute;
            this._canExecute = canExecute;
        }

        /// <summary>
        /// Override ToString for Informe label.
        /// </summary>
        /// <returns>
        /// Return the label of the command.
        /// </returns>
        public override string ToString()
        {
            // The overloads without a label pass string.Empty. Otherwise the label is returned
            // exactly as given, including null.
            return this._label;
        }

        /// <summary>
        /// Implementation of the DefinitionCanExecute.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        /// <returns>
        /// Return true if no delegate is set, otherwise the result of the delegate.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            // With no condition the command is always enabled. The condition receives the same
            // parameter later given to Execute.
            return this._canExecute == null || this._canExecute(parameter);
        }

        /// <summary>
        /// Define the Event of the ICommand.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (this._isStaticCommand)
                {
                    // A static command gives its handlers to the global
                    // CommandManager.RequerySuggested, so WPF re-queries CanExecute on its own
                    // whenever the command manager suggests a requery, with no call to
                    // RaiseCanExecuteChanged.
                    CommandManager.RequerySuggested += value;
                }
                else
                {
                    this._canExecuteChanged += value;
                }
            }

            remove
            {
                // The removal branch must match the branch used when adding. Because the static
                // flag is set only in the constructor, a handler is always removed from the same
                // list it was added to.
                if (this._isStaticCommand)
                {
                    CommandManager.RequerySuggested -= value;
                }
                else
                {
                    this._canExecuteChanged -= value;
                }
            }
        }

        /// <summary>
        /// The Execute command.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void Execute(object parameter)
        {
            // With no action, Execute does nothing, even though CanExecute may still report true.
            if (this._execute != null)
            {
                this._execute(parameter);
            }
        }

        /// <summary>
        /// Raise the event CanExecuteChanged.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void RaiseCanExecuteChanged()
        {
            // For a static command this does nothing, since its handlers were never added to the
            // local event. Such a command is refreshed only through the command manager.
            if (!this._isStaticCommand && this._canExecuteChanged != null)
            {
                // The command itself is passed as sender, with no event data.
                this._canExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
}
