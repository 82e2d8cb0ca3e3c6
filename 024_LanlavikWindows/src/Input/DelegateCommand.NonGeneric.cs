using System;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Non-generic form taking an object parameter; every overload forwards to the generic one, so
    /// CanExecute is raised explicitly (the trigger of <see cref="DelegateCommand{T}"/>).
    /// </summary>
    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action<object> executeMethod, params IExtendedInputGesture[] inputGestures)
            : base(string.Empty, null, executeMethod, null, inputGestures)
        {
        }

        public DelegateCommand(string commandName, Type commandOwnerType, Action<object> executeMethod, params IExtendedInputGesture[] inputGestures)
            : base(commandName, commandOwnerType, executeMethod, null, inputGestures)
        {
        }

        public DelegateCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod, params IExtendedInputGesture[] inputGestures)
            : base(string.Empty, null, executeMethod, canExecuteMethod, inputGestures)
        {
        }

        public DelegateCommand(string commandName, Type inputType, Action<object> execute, Func<object, bool> canExecute, params IExtendedInputGesture[] inputGestures)
            : base(commandName, inputType, execute, canExecute, inputGestures)
        {
        }
    }
}
