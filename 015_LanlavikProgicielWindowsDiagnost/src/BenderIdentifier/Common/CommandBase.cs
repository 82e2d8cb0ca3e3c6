using System;
using System.Windows.Input;

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Common
{
    /// <summary>
    /// Classe de base des commandes 
    /// </summary>
    public class CommandBase : ICommand
    {
        #region Variables

        /// <summary>
        /// Méthode à executer
        /// </summary>
        private readonly Action _execute;

        /// <summary>
        /// Méthode permettant de savoir si la commande peut être executée
        /// </summary>
        private readonly Func<bool> _canExecute;

        /// <summary>
        /// Evènement de changement de la possibilité d'exécution
        /// </summary>
        private EventHandler _canExecuteChanged;

        #endregion

        #region Events

        /// <summary>
        /// Evènement déclenché quand la possibilité d'exécuter la commande change
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Lock-free subscribe: retries Combine until no other thread has swapped the delegate
            // between read and write.
            add
            {
                EventHandler comparand;
                System.EventHandler canExecuteChanged = _canExecuteChanged;
                do
                {
                    comparand = canExecuteChanged;
                    EventHandler newHandler = (EventHandler)System.Delegate.Combine(comparand, value);
                    // CompareExchange returns the value it found; if that differs from comparand
                    // another thread won, so the loop repeats with the newer list.
                    canExecuteChanged = System.Threading.Interlocked.CompareExchange(ref _canExecuteChanged,
                                                                                     newHandler, comparand);
                } while (canExecuteChanged != comparand);
            }
            // Same retry loop as add, using Remove; removing a handler never subscribed leaves the
            // list unchanged.
            remove
            {
                EventHandler comparand;
                System.EventHandler canExecuteChanged = _canExecuteChanged;
                do
                {
                    comparand = canExecuteChanged;
                    EventHandler newHandler = (EventHandler)System.Delegate.Remove(comparand, value);
                    canExecuteChanged = System.Threading.Interlocked.CompareExchange(ref _canExecuteChanged,
                                                                                     newHandler, comparand);
                } while (canExecuteChanged != comparand);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur de la commande
        /// </summary>
        /// <param name="execute">Méthode exécutée par la commande</param>
        public CommandBase(Action execute)
        {
            _execute = execute;
        }

        /// <summary>
        /// Constructeur de la commande
        /// </summary>
        /// <param name="execute">Méthode exécutée par la commande</param>
        /// <param name="canExecute">Méthode indiquant si la commande peut être exécutée</param>
        public CommandBase(Action execute, Func<bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Méthode exécutée pour savoir si l'on peut exécuter la méthode
        /// </summary>
        /// <param name="parameter">Paramètre de la requête</param>
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always executable.
            return _canExecute == null || _canExecute();
        }

        /// <summary>
        /// Méthode exécutée par la commande
        /// </summary>
        /// <param name="parameter">Paramètre de la requête</param>
        public void Execute(object parameter)
        {
            // A null action makes Execute do nothing rather than throw.
            if (_execute != null)
                _execute();
        }

        /// <summary>
        /// Méthode vérifiant si l'on peut executer la commande
        /// </summary>
        public void CanExecuteChange()
        {
            // Reads the field twice, so a handler removed between the test and the call on another
            // thread can leave it null; callers raise this manually, nothing here calls it
            // automatically.
            if (_canExecuteChanged != null)
                _canExecuteChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
