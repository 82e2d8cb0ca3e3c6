/*
 * Freezable ICommand that forwards CanExecute, Execute and CanExecuteChanged to whatever command
 * is set on its Command dependency property. When Command changes, the forwarding handler moves
 * from the old command to the new one. ExtendedCommand unwraps it to reach the inner command when
 * translating gestures.
 */
using System;
using System.Windows;
using System.Windows.Input;
namespace Lanlavik.Windows.Input
{
    public class CommandReference : Freezable, ICommand
    {
        #region Constructors
        public CommandReference()
        {
            // The handler is created once and kept in a field, so the same delegate instance can
            // later be removed from the old command.
            commandCanExecuteChanged = OnCommandCanExecuteChanged;
        }
        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        private readonly EventHandler commandCanExecuteChanged;

        #endregion

        #region Properties
        public static readonly DependencyProperty CommandProperty = 
            DependencyProperty.Register("Command", typeof(ICommand), typeof(CommandReference), new PropertyMetadata(new PropertyChangedCallback(OnCommandChanged)));


        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Moves the CanExecuteChanged forwarding from the old command to the new one; all
        /// current subscribers are notified when the command raises the event.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CommandReference commandReference = d as CommandReference;
            ICommand oldCommand = e.OldValue as ICommand;
            ICommand newCommand = e.NewValue as ICommand;
            if (oldCommand != null)
            {
                oldCommand.CanExecuteChanged -= commandReference.commandCanExecuteChanged;
            }
            if (newCommand != null)
            {
                newCommand.CanExecuteChanged += commandReference.commandCanExecuteChanged;
            }
        }

        private void OnCommandCanExecuteChanged(object sender, EventArgs e)
        {
            // Copying to a local keeps the call safe if the last subscriber leaves between the
            // null check and the call. The inner command, not this reference, is passed as the
            // sender.
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        #endregion

        #region ICommand
        public bool CanExecute(object parameter)
        {
            // Returns false when no command is set.
            return Command != null && Command.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            // Requires Command to be set.
            Command.Execute(parameter);
        }
        #endregion

        #region Freezable implementation
        protected override Freezable CreateInstanceCore()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
