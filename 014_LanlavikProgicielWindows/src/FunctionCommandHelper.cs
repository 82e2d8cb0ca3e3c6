/*
 * Subscribes to the function so that every change of its RightType property makes the command
 * re-evaluate whether it can execute.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Rights;

namespace Lanlavik.Progiciel.Windows
{
    internal static class FunctionCommandHelper
    {
        internal static void AddCommand(Function function, DelegateCommand command)
        {
            function.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "RightType")
                {
                    command.RaiseCanExecuteChanged();
                }
            };
        }
    }
}
