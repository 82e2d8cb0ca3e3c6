/*
 * Lazily creates and caches one routed UI command per identifier and exposes the Ok and Cancel
 * commands as static properties. Each property getter calls _EnsureCommand, which builds the
 * command on first request inside a lock on the shared cache array and returns the cached instance
 * after that. The Cancel command is also handed to CommandSourceHelper at the moment it is first
 * built.
 */
using System.Windows.Input;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// 	Provides all of the commands exposed by .
    /// </summary>
    /// <seealso cref="T:System.Windows.Input.RoutedCommand" />
    /// <seealso cref="T:System.Windows.Input.ComponentCommands" />
    /// <seealso cref="T:System.Windows.Input.ApplicationCommands" />
    /// <seealso cref="T:System.Windows.Input.NavigationCommands" />
    /// <seealso cref="T:System.Windows.Input.EditingCommands" />
    public static class UICommands
    {
        private static RoutedUICommand _EnsureCommand(CommandId idCommand)
        {
            if (idCommand < (CommandId)0)
            {
                return null;
            }
            // Locking the array's SyncRoot means two threads asking at once cannot both create a
            // command for the same slot.
            lock (_internalCommands.SyncRoot)
            {
                if (_internalCommands[(int)idCommand] == null)
                {
                    // Name and text come from the same lookup, so CommandId.Ok yields a command
                    // whose name and text are both "Ok".
                    _internalCommands[(int)idCommand] = new RoutedUICommand(GetPropertyName(idCommand), GetPropertyName(idCommand), typeof(UICommands), LoadDefaultGestureFromResource(idCommand));

                    RoutedUICommand internalCommand = _internalCommands[(int)idCommand];
                    // This sits inside the null check, so the Cancel command is registered once,
                    // when its instance is first built.
                    if (idCommand == CommandId.Cancel)
                    {
                        Lanlavik.Windows.Commands.CommandSourceHelper.RegisterCancelCommand(internalCommand);
                    }
                }
            }
            return _internalCommands[(int)idCommand];
        }
        private static string GetPropertyName(CommandId commandId)
        {
            string PropertyName = string.Empty;
            // Any identifier without a case here gets an empty name.
            switch (commandId)
            {
                case CommandId.Ok:
                    PropertyName = "Ok";
                    break;
                case CommandId.Cancel:
                    PropertyName = "Cancel";
                    break;
                default:
                    break;
            }
            return PropertyName;
        }
        internal static string GetUIText(byte commandId)
        {
            string uIText = string.Empty;
            switch ((CommandId)commandId)
            {
                case CommandId.Ok:
                    break;
                case CommandId.Cancel:
                    break;
                default:
                    break;
            }
            return uIText;
        }
        private static InputGestureCollection LoadDefaultGestureFromResource(CommandId commandId)
        {
            InputGestureCollection inputGestureCollection = new InputGestureCollection();
            switch (commandId)
            {
                case CommandId.Ok:
                    break;
                case CommandId.Cancel:
                    break;
                default:
                    break;
            }
            return inputGestureCollection;
        }

        /// <summary>
        /// Slots are indexed by the byte value of CommandId: Ok uses slot 0 and Cancel uses slot 1.
        /// </summary>
        private static RoutedUICommand[] _internalCommands = new RoutedUICommand[6];

        /// <summary>
        /// Repeated reads return the same cached instance.
        /// </summary>
        public static RoutedUICommand Ok
        {
            get { return UICommands._EnsureCommand(CommandId.Ok); }
        }

        public static RoutedUICommand Cancel
        {
            get { return UICommands._EnsureCommand(CommandId.Cancel); }
        }

        #region Inner Types

        /// <summary>
        /// Describes the range of all System commands.
        /// </summary>
        private enum CommandId : byte
        {
            /// <summary>
            /// These values double as indexes into _internalCommands, so each must stay below the
            /// array length.
            /// </summary>
            Ok = 0,
            Cancel,
        }
        #endregion // Inner Types
    }
}
