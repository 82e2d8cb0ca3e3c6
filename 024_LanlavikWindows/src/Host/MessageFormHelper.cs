/*
 * Converts between WPF message-box enums and the framework's dialog-host types, so
 * MessageBox-style calls can be served by a DialogHost and its result mapped back. Each method is
 * a plain switch or comparison. Values with no counterpart fall back to None or OK rather than
 * failing, except in the flag combination check, which throws.
 */
namespace Lanlavik.Windows.Host
{
    using System.Diagnostics.CodeAnalysis;
    using System;
    using System.Windows;

    internal static class MessageFormHelper
    {
        /// <summary>
        /// Only Yes, No, OK and Cancel have counterparts; any other DialogResult value yields
        /// MessageBoxResult.None.
        /// </summary>
        internal static MessageBoxResult DialogResultToMessageBoxResult(DialogResult dr)
        {
            MessageBoxResult result = MessageBoxResult.None;

            switch (dr)
            {
                case DialogResult.Yes:
                    result = MessageBoxResult.Yes;
                    break;
                case DialogResult.No:
                    result = MessageBoxResult.No;
                    break;
                case DialogResult.OK:
                    result = MessageBoxResult.OK;
                    break;
                case DialogResult.Cancel:
                    result = MessageBoxResult.Cancel;
                    break;
                case DialogResult.None:
                    result = MessageBoxResult.None;
                    break;
                default:
                    result = MessageBoxResult.None;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps button sets one to one; an out-of-range enum value gets the OK-only set.
        /// </summary>
        internal static DialogHostButton MessageBoxButtonToDialogHostButton(MessageBoxButton button)
        {
            DialogHostButton result = DialogHostButton.OK;

            switch (button)
            {
                case MessageBoxButton.OK:
                    result = DialogHostButton.OK;
                    break;
                case MessageBoxButton.OKCancel:
                    result = DialogHostButton.OKCancel;
                    break;
                case MessageBoxButton.YesNo:
                    result = DialogHostButton.YesNo;
                    break;
                case MessageBoxButton.YesNoCancel:
                    result = DialogHostButton.YesNoCancel;
                    break;
                default:
                    result = DialogHostButton.OK;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Turns a default answer into the single flag for that button; None, and any value without
        /// a matching flag, gives DialogHostFlags.None.
        /// </summary>
        internal static DialogHostFlags MessageBoxDefaultResultToDialogHostFlags(MessageBoxResult defaultButton)
        {
            var result = DialogHostFlags.None;

            switch (defaultButton)
            {
                case MessageBoxResult.Cancel:
                    result = DialogHostFlags.Cancel;
                    break;
                case MessageBoxResult.No:
                    result = DialogHostFlags.No;
                    break;
                case MessageBoxResult.OK:
                    result = DialogHostFlags.OK;
                    break;
                case MessageBoxResult.Yes:
                    result = DialogHostFlags.Yes;
                    break;
                case MessageBoxResult.None:
                    result = DialogHostFlags.None;
                    break;
                default:
                    result = DialogHostFlags.None;
                    break;
            }
            return result;
        }

        /// <summary>
        /// The flags must match one of four exact combinations, and extra or missing bits do not
        /// match. Example: OK|Cancel gives OKCancel, while Yes alone or OK|Yes falls through to the
        /// exception.
        /// </summary>
        internal static MessageBoxButton DialogHostFlagsToMessageBoxButton(DialogHostFlags buttons)
        {
            if (buttons == DialogHostFlags.OK)
                return MessageBoxButton.OK;

            if (buttons == (DialogHostFlags.OK | DialogHostFlags.Cancel))
                return MessageBoxButton.OKCancel;

            if (buttons == (DialogHostFlags.Yes | DialogHostFlags.No))
                return MessageBoxButton.YesNo;

            if (buttons == (DialogHostFlags.Yes | DialogHostFlags.No | DialogHostFlags.Cancel))
                return MessageBoxButton.YesNoCancel;

            // Reached by every combination not listed above.
            throw new NotSupportedException("Unsupported DialogHostFlags combination.");
		}
    }
}
