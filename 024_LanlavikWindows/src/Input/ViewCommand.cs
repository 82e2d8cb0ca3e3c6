/*
 * Command tied to a view: CanExecute and Execute delegate to the view command property, each
 * wrapped in paired begin and end trace calls.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Input
{
	public class ViewCommand : ExtendedCommand
	{
		private readonly object _view;
		private readonly IViewCommandProperty _commandProperty;

		/// <summary>
		/// Name, trigger and gestures come from the property, while the owner type is the view's
		/// runtime type.
		/// </summary>
		internal ViewCommand(IViewCommandProperty commandProperty, object view)
			: base(commandProperty.Name, view.GetType(), commandProperty.CanExecuteTrigger, commandProperty.ExtendedKeyGestures)
		{
			_commandProperty = commandProperty;
			_view = view;
		}
		internal object View { get { return _view; } }
		internal IViewCommandProperty CommandProperty { get { return _commandProperty; } }

		public override bool CanExecute(object parameter)
		{
			bool result = false;
			TraceCommand.CanExecute_Begin(View, this, parameter);
			// The end trace sits in finally so every begin is paired with an end even when the
			// property throws, in which case the exception propagates.
			try
			{
				result = CommandProperty.OnCanExecute(this, parameter);
			}
			finally
			{
				TraceCommand.CanExecute_End(View, this, parameter);
			}
			return result;
		}
		public override void Execute(object parameter)
		{
			TraceCommand.Execute_Begin(View, this, parameter);
			try
			{
				CommandProperty.OnExecute(this, parameter);
			}
			finally
			{
				TraceCommand.Execute_End(View, this, parameter);
			}
		}
	}
}
