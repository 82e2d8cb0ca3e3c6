/*
 * Event data for asking whether a view command can run, carried on top of the command and
 * parameter of the base class.
 */
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Input;
namespace Lanlavik.Windows.Data.PropertyDescription
{
    public class ViewCommandCanExecuteEventArgs<TEntityView> : ViewCommandPropertyEventArgs<TEntityView>
    {
        #region Constructors
        public ViewCommandCanExecuteEventArgs(ViewCommand command, object parameter) : base(command, parameter) { }
        #endregion

        /// <summary>
        /// Starts false, so a handler must set it to true to allow the command.
        /// </summary>
        private bool _canExecute = false;

        public bool CanExecute
        {
            get { return _canExecute; }
            set { _canExecute = value; }
        }
    }
}
