/*
 * ExtendedCommand that runs caller-supplied delegates typed on T. It casts the object parameter
 * WPF passes to T, and traces each CanExecute and Execute call before and after it, even when the
 * delegate throws. Without a canExecute delegate the trigger given to the base is None, and
 * CanExecute always returns true. With one, the public constructors use Explicit, so listeners
 * hear of changes only when RaiseCanExecuteChanged is called. A missing execute delegate makes
 * Execute do nothing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Host;
using System.ComponentModel;
namespace Lanlavik.Windows.Input
{
    public class DelegateCommand<T> : ExtendedCommand
    {
        #region Constructors
        public DelegateCommand(Action<T> executeMethod, params IExtendedInputGesture[] inputGestures)
            : this(string.Empty, null, executeMethod, null, inputGestures)
        {
        }

        public DelegateCommand(string commandName, Type commandOwnerType, Action<T> executeMethod, params IExtendedInputGesture[] inputGestures)
            : this(commandName, commandOwnerType, executeMethod, null, inputGestures)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod, params IExtendedInputGesture[] inputGestures)
            : this(string.Empty, null, executeMethod, canExecuteMethod, inputGestures)
        {
        }

        public DelegateCommand(string commandName, Type commandOwnerType, 
            Action<T> executeMethod, Func<T, bool> canExecuteMethod, params IExtendedInputGesture[] inputGestures)
            : this(commandName, commandOwnerType, executeMethod, canExecuteMethod, CanExecuteTrigger.Explicit, inputGestures)
        {
        }

        /// <summary>
        /// The trigger is forced to None when canExecuteMethod is null, because CanExecute then
        /// always answers true. At least one of the two delegates must be non-null, or
        /// ArgumentNullException is thrown.
        /// </summary>
        protected DelegateCommand(string commandName, Type commandOwnerType, 
            Action<T> executeMethod, Func<T, bool> canExecuteMethod, CanExecuteTrigger canExecuteTrigger,
            params IExtendedInputGesture[] inputGestures)
            : base(commandName, commandOwnerType, canExecuteMethod == null?CanExecuteTrigger.None:canExecuteTrigger, inputGestures)
        {
            _executeMethod = null;
            _canExecuteMethod = null;
            if ((executeMethod == null) && (canExecuteMethod == null))
            {
                throw new ArgumentNullException("executeMethod", "Les délégués d'une commandes ne peuvent pas être tous null");
            }
            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
        } 
        #endregion

        #region Can Execute
       public bool CanExecute(T parameter)
        {
            if (_canExecuteMethod == null)
            {
                return true;
            }
            return _canExecuteMethod(parameter);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool CanExecute(object parameter)
        {
            bool returnValue = false;
            TraceCommand.CanExecuteDelegate_Begin<T>(this, _canExecuteMethod, parameter);
            try
            {
                // The cast throws InvalidCastException for a parameter that is not a T; for a
                // reference type T, a null parameter passes through as null.
                returnValue = CanExecute((T)parameter);
            }
            finally
            {
                TraceCommand.CanExecuteDelegate_End<T>(this, _canExecuteMethod, parameter);
            }
            return returnValue;
        } 
        #endregion

        #region Execute
        public void Execute(T parameter)
        {
            if (_executeMethod == null)
            {
                return;
            }
            _executeMethod(parameter);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Execute(object parameter)
        {
            TraceCommand.ExecuteDelegate_Begin<T>(this, _executeMethod, parameter);
            try
            {
                Execute((T)parameter);
            }
            finally
            {
                TraceCommand.ExecuteDelegate_End<T>(this, _executeMethod, parameter);
            }
        } 
        #endregion

        /// <summary>
        /// Calls Refresh, which raises CanExecuteChanged only under the Explicit trigger; under
        /// None it does nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void RaiseCanExecuteChanged()
        {
            Refresh();
        }

        #region Fields
        private readonly Action<T> _executeMethod = null;
        private readonly Func<T, bool> _canExecuteMethod = null;
        #endregion
    }
}
