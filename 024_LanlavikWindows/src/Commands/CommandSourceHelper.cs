using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Commands
{
    /// <summary>
    /// Encapsulate methods and properties for ICommandSource objects.
    /// </summary>
    internal static class CommandSourceHelper
    {
        /// <summary>
        /// Process-wide registry shared by every caller; registering a command twice adds it twice
        /// and one Remove takes out only one of them.
        /// </summary>
        private static readonly ICollection<ICommand> CancelCommands = new List<ICommand>();

        private static MethodInfo _miButtonBaseUpdateCanExecute;
        private static MethodInfo _miMenuItemUpdateCanExecute;

        /// <summary>
        /// Unwraps a ribbon wrapper so callers compare and run the real command and not its ribbon
        /// adapter.
        /// </summary>
        internal static ICommand GetCommand(ICommand command)
        {
            ExtendedRibbonCommand erc = command as ExtendedRibbonCommand;

            if (erc != null)
            {
                return erc.OwnerCommand;
            }

            return command;
        }

        /// <summary>
        /// Determines if the <see cref="ICommand"/> of the <see cref="ICommandSource"/> is a cancel command.
        /// </summary>
        /// <param name="commandSource">The command source.</param>
        internal static bool IsCancelCommand(ICommandSource commandSource)
        {
            if (commandSource == null)
            {
                throw new ArgumentNullException("commandSource");
            }

            // A null Command gives false unless null itself was registered.
            return CancelCommands.Contains(commandSource.Command);
        }

        /// <summary>
        /// Register a cancel command.
        /// </summary>
        /// <param name="command">The command.</param>
        internal static void RegisterCancelCommand(ICommand command)
        {
            CancelCommands.Add(command);
        }

        /// <summary>
        /// Unregister a cancel command.
        /// </summary>
        /// <param name="command">The command.</param>
        internal static void UnregisterCancelCommand(ICommand command)
        {
            CancelCommands.Remove(command);
        }

        /// <summary>
        /// Gets the extended commands.
        /// </summary>
        /// <param name="frameworkElement">The <see cref="FrameworkElement"/>.</param>
        /// <returns></returns>
        public static System.Collections.Generic.IEnumerable<Input.ExtendedCommand> GetExtendedCommands(FrameworkElement frameworkElement)
        {
            List<Input.ExtendedCommand> extendedCommandList = new List<Input.ExtendedCommand>();
            ICommandSource commandSource = frameworkElement as ICommandSource;

            if (commandSource != null)
            {
                // Only the single Command of a plain command source is collected.
                Input.ExtendedCommand command = commandSource.Command as Input.ExtendedCommand; //not use Helper.GetExtendedCommand because UpdateCanExecute is not override for List
                if (command != null)
                {
                    extendedCommandList.Add(command);
                }
            }
            else
            {
                //some controls as Lookup implements ICommandSourceList which  GetCommands.Values is not supported
                ICommandSourceList commandSourceList = frameworkElement as ICommandSourceList;
                if (commandSourceList != null)
                {
                    // Only the dictionary keys are read, because the values are not supported by
                    // these controls.
                    foreach (ICommand validationCommand in commandSourceList.GetCommands().Keys)
                    {
                        Input.ExtendedCommand command = validationCommand as Input.ExtendedCommand;
                        if (command != null)
                        {
                            extendedCommandList.Add(command);
                        }
                    }
                }
            }
            // Never null; empty when the element is neither kind of command source or holds no
            // extended commands.
            return extendedCommandList;
        }

        /// <summary>
        /// Updates the can execute of the specified <see cref="ButtonBase"/>.
        /// </summary>
        /// <param name="buttonBase">The button base.</param>
        public static void UpdateCanExecute(ButtonBase buttonBase)
        {
            // The non-public method is looked up once by reflection and cached; if the framework
            // renamed it, GetMethod would return null and Invoke would throw.
            if (_miButtonBaseUpdateCanExecute == null)
            {
                _miButtonBaseUpdateCanExecute = typeof(ButtonBase).GetMethod("UpdateCanExecute", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            _miButtonBaseUpdateCanExecute.Invoke(buttonBase, new object[] { });
        }

        /// <summary>
        /// Updates the can execute of the specified <see cref="MenuItem"/>.
        /// </summary>
        /// <param name="menuItem">The menu item.</param>
        public static void UpdateCanExecute(MenuItem menuItem)
        {
            if (_miMenuItemUpdateCanExecute == null)
            {
                // Same lazy reflection cache as the ButtonBase version, kept separately for
                // MenuItem.
                _miMenuItemUpdateCanExecute = typeof(MenuItem).GetMethod("UpdateCanExecute", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            _miMenuItemUpdateCanExecute.Invoke(menuItem, new object[] { });
        }

        /// <summary>
        /// Détermine si la commande appelé est statique
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        internal static bool IsStatic(ICommand command)
        {
            // False for commands that are not ExtendedCommand or whose name matches no public
            // property of the owner type.
            bool isStatic = false;
            ExtendedCommand view = command as ExtendedCommand;
            if (view != null)
            {
                PropertyInfo[] viewPropertyInfoList = view.CommandOwnerType.GetProperties();
                foreach (PropertyInfo prop in viewPropertyInfoList)
                {
                    if (prop.Name.Equals(view.CommandName))
                    {
                        // Checks the getter, so a command exposed through an instance property
                        // counts as not static.
                        if (!prop.GetGetMethod().IsStatic)
                        {
                            isStatic = false;
                            break;
                        }
                        isStatic = true;
                        break;
                    }
                }
            }
            return isStatic;
        }
    }
}
