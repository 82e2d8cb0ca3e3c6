/*
 * Wraps an ordinary ICommand in a RibbonCommand so ribbon controls can use it, and redirects the
 * ribbon command's events. CanExecuteChanged subscriptions go either to the wrapped command or to
 * the RibbonCommand base, depending on ActionBase.CanUseCanExecuteChangedCommand. The four routed
 * handlers (CanExecute, Executed, PreviewCanExecute and PreviewExecuted) share one CommandBinding
 * for this command. That binding is created and added to the main window's CommandBindings on the
 * first subscription, and removed and dropped once every handler has been unsubscribed. The fields
 * record the handlers so CheckCommandBinding can tell when nothing is left.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows.Commands
{
    /// <summary>
    /// Classe permettant de supporter les RoutedEventArgs ICommand avec des champs de type RibbonControlsLibrary
    /// </summary>
    internal class ExtendedRibbonCommand : RibbonCommand, ICommand
    {
        /// <summary>
        /// The wrapped command; CommandSourceHelper.GetCommand unwraps an ExtendedRibbonCommand to
        /// this value.
        /// </summary>
        internal ICommand OwnerCommand
        {
            get { return _ownerCommand; }
        }

        /// <summary>
        /// ownerCommand must be non-null whenever ActionBase.CanUseCanExecuteChangedCommand is
        /// true, because CanExecuteChanged subscriptions then use it directly.
        /// </summary>
        internal ExtendedRibbonCommand(ICommand ownerCommand)
        {
            _ownerCommand = ownerCommand;
        }

        /// <summary>
        /// The flag is read again on every add and remove, so it must not change between a
        /// subscribe and its matching unsubscribe, or the handler is removed from the other source
        /// and stays attached.
        /// </summary>
        public new event EventHandler CanExecuteChanged
        {
            add
            {
                if (ActionBase.CanUseCanExecuteChangedCommand)
                {
                    OwnerCommand.CanExecuteChanged += value;
                }
                else
                {
                    base.CanExecuteChanged += value;
                }
            }
            remove
            {
                if (ActionBase.CanUseCanExecuteChangedCommand)
                {
                    OwnerCommand.CanExecuteChanged -= value;
                }
                else
                {
                    base.CanExecuteChanged -= value;
                }
            }
        }

        /// <summary>
        /// These events use new to hide the RibbonCommand events, so they are reached only through
        /// a reference typed as ExtendedRibbonCommand.
        /// </summary>
        public new event CanExecuteRoutedEventHandler CanExecute
        {
            add
            {
                if (_commandBinding == null)
                {
                    // On the first subscription the handler goes straight into the new binding,
                    // which is then registered with the main window.
                    _commandBinding = new CommandBinding(this, _executed, value);
                    RegisterCommandBinding();
                }
                else
                {
                    // Removing before adding keeps a handler attached at most once, so subscribing
                    // it twice doesn't make it run twice.
                    _commandBinding.CanExecute -= value;
                    _commandBinding.CanExecute += value;
                }

                // The handlers are remembered; they seed a binding created later and, once all
                // removed, allow the binding to be unregistered.
                _canExecute -= value;
                _canExecute += value;
            }

            remove
            {
                if (_commandBinding != null)
                {
                    _commandBinding.CanExecute -= value;
                }
                _canExecute -= value;
                // After removal, CheckCommandBinding unregisters the binding if all four handler
                // fields are now null.
                CheckCommandBinding();
            }
        }

        public new event ExecutedRoutedEventHandler Executed
        {
            add
            {
                if (_commandBinding == null)
                {
                    // The Executed handler is passed to the new binding, together with any
                    // CanExecute handlers already recorded.
                    _commandBinding = new CommandBinding(this, value, _canExecute);
                    RegisterCommandBinding();
                }
                else
                {
                    _commandBinding.Executed -= value;
                    _commandBinding.Executed += value;
                }

                _executed -= value;
                _executed += value;
            }

            remove
            {
                if (_commandBinding != null)
                {
                    _commandBinding.Executed -= value;
                }
                _executed -= value;
                CheckCommandBinding();
            }
        }

        public new event CanExecuteRoutedEventHandler PreviewCanExecute
        {
            add
            {
                if (_commandBinding == null)
                {
                    // For the preview events the binding is created without the new handler, which
                    // is then attached on the following lines in both cases.
                    _commandBinding = new CommandBinding(this, _executed, _canExecute);
                    RegisterCommandBinding();
                }

                _commandBinding.PreviewCanExecute -= value;
                _commandBinding.PreviewCanExecute += value;

                _previewCanExecute -= value;
                _previewCanExecute += value;
            }

            remove
            {
                if (_commandBinding != null)
                {
                    _commandBinding.PreviewCanExecute -= value;
                }
                _previewCanExecute -= value;
                CheckCommandBinding();
            }
        }

        public new event ExecutedRoutedEventHandler PreviewExecuted
        {
            add
            {
                if (_commandBinding == null)
                {
                    _commandBinding = new CommandBinding(this, _executed, _canExecute);
                    RegisterCommandBinding();
                }

                _commandBinding.PreviewExecuted -= value;
                _commandBinding.PreviewExecuted += value;

                _previewExecuted -= value;
                _previewExecuted += value;
            }

            remove
            {
                if (_commandBinding != null)
                {
                    _commandBinding.PreviewExecuted -= value;
                }
                _previewExecuted -= value;
                CheckCommandBinding();
            }
        }

        /// <summary>
        /// ApplicationBase.Current and its MainWindow must be set at the first subscription; the
        /// binding then handles this command wherever it is routed through the main window.
        /// </summary>
        private void RegisterCommandBinding()
        {
            if (_commandBinding != null)
            {
                ApplicationBase.Current.MainWindow.CommandBindings.Add(_commandBinding);
            }
        }

        private void UnregisterCommandBinding()
        {
            if (_commandBinding != null)
            {
                ApplicationBase.Current.MainWindow.CommandBindings.Remove(_commandBinding);
            }
        }

        /// <summary>
        /// _commandBinding is reset once unregistered, so a later add creates and registers a new one.
        /// </summary>
        private void CheckCommandBinding()
        {
            // Example: after one Executed and one PreviewCanExecute subscription, removing the
            // Executed handler leaves the binding in place. Removing the PreviewCanExecute handler
            // then leaves all four fields null, so the binding is removed from the main window and
            // cleared.
            if (_previewCanExecute == null && _previewExecuted == null &&
                _canExecute == null && _executed == null)
            {
                UnregisterCommandBinding();
                _commandBinding = null;
            }
        }

        private readonly ICommand _ownerCommand;

        /// <summary>
        /// Each of these four fields records the handlers currently subscribed to the matching
        /// routed event.
        /// </summary>
        private CanExecuteRoutedEventHandler _canExecute = null;
        private ExecutedRoutedEventHandler _executed = null;
        private CanExecuteRoutedEventHandler _previewCanExecute = null;
        private ExecutedRoutedEventHandler _previewExecuted = null;

        private CommandBinding _commandBinding = null;
    }
}
