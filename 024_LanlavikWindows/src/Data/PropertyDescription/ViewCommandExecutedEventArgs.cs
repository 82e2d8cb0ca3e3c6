/*
 * Event data for a view command that has run; it adds nothing to the command and parameter kept by
 * the base class.
 */
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Input;
namespace Lanlavik.Windows.Data.PropertyDescription
{
    public class ViewCommandExecutedEventArgs<TEntityView> : ViewCommandPropertyEventArgs<TEntityView>
    {
        #region Constructors
        public ViewCommandExecutedEventArgs(ViewCommand command, object parameter) : base(command, parameter) { }
        #endregion
    }
}
