/*
 * Formats command calls into verbose trace lines. Each public step method passes a fixed step
 * name, the command and an owner to one writer. The owner is the view for the view-command steps
 * and the delegate's Target for the delegate steps. The writer drops everything unless tracing is
 * on at verbose level.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using Lanlavik.Diagnostics;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Verbose traces of the commands' CanExecute and Execute calls (the view command's and the delegate
    /// command's), written to the framework trace with the command, its owner and its parameter.
    /// </summary>
    public static class TraceCommand
    {
        /// <summary>
        /// What else is traced around commands (weak events of the commands in Automatic mode).
        /// </summary>
        public static TraceCommandOptions Options { get; set; }

        internal static void CanExecute_Begin(object view, ICommand command, object parameter)
        {
            Write("CanExecute_Begin", view, command, parameter);
        }

        internal static void CanExecute_End(object view, ICommand command, object parameter)
        {
            Write("CanExecute_End", view, command, parameter);
        }

        internal static void Execute_Begin(object view, ICommand command, object parameter)
        {
            Write("Execute_Begin", view, command, parameter);
        }

        internal static void Execute_End(object view, ICommand command, object parameter)
        {
            Write("Execute_End", view, command, parameter);
        }

        internal static void CanExecuteDelegate_Begin<T>(ICommand command, Func<T, bool> canExecuteMethod, object parameter)
        {
            // The delegate's Target is the instance the method runs on. A static method or a null
            // delegate gives null, which is written as "-".
            Write("CanExecuteDelegate_Begin", canExecuteMethod == null ? null : canExecuteMethod.Target, command, parameter);
        }

        internal static void CanExecuteDelegate_End<T>(ICommand command, Func<T, bool> canExecuteMethod, object parameter)
        {
            Write("CanExecuteDelegate_End", canExecuteMethod == null ? null : canExecuteMethod.Target, command, parameter);
        }

        internal static void ExecuteDelegate_Begin<T>(ICommand command, Action<T> executeMethod, object parameter)
        {
            Write("ExecuteDelegate_Begin", executeMethod == null ? null : executeMethod.Target, command, parameter);
        }

        internal static void ExecuteDelegate_End<T>(ICommand command, Action<T> executeMethod, object parameter)
        {
            Write("ExecuteDelegate_End", executeMethod == null ? null : executeMethod.Target, command, parameter);
        }

        private static void Write(string step, object owner, ICommand command, object parameter)
        {
            // This returns before any formatting, so a disabled or less detailed trace costs no
            // string building and no ToString call on the parameter.
            if (!Trace.IsEnabled || Trace.CurrentTraceLevel < TraceLevel.Verbose)
            {
                return;
            }

            string commandName = command == null ? "-" : command.GetType().Name;
            // Only type names are written. Example: step Execute_End with a null command, a null
            // owner and parameter 3 gives "Command Execute_End - [-] : 3". A null parameter is
            // written as "null".
            string message = string.Format(CultureInfo.InvariantCulture, "Command {0} {1} [{2}] : {3}",
                step, commandName, owner == null ? "-" : owner.GetType().Name, parameter == null ? "null" : parameter.ToString());
            Trace.WriteLine(message, TraceLevel.Verbose);
        }
    }
}
