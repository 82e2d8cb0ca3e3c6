/*
 * Base event data for view commands: it keeps the command and the parameter passed with it, and
 * exposes the command's view typed as TEntityView.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public abstract class ViewCommandPropertyEventArgs<TEntityView> : WeakEventArgs
	{
        private ViewCommand _command;
	    private readonly object _parameter;

        internal ViewCommandPropertyEventArgs(ViewCommand command, object parameter)
        {
        _command = command;
	    _parameter = parameter;
        }

        public ViewCommand Command
        {
            get
            {
                return _command;
            }
        }

		public TEntityView EntityView
		{
			get
			{
				// The cast throws InvalidCastException when the command's View is not a
				// TEntityView.
				return (TEntityView)_command.View;
			}
		}

	    public object Parameter
	    {
	        get { return _parameter; }
	    }
    }
}
