using System;

namespace Lanlavik.Reporting.NativeInterop
{
    /// <summary>
    /// Base of the arguments exchanged with the native report engine: the values of a command
    /// travel as one text, separated by SEPARATORSTR, booleans as "1" or "0".
    /// </summary>
    public abstract class CommandArgs : EventArgs
    {
        public const string SEPARATORSTR = "%#&";

        private const string YesValue = "1";
        private const string NoValue = "0";

        /// <summary>
        /// The text that the engine reads as the boolean given.
        /// </summary>
        public static string GetYesNoValue(bool value)
        {
            return value ? YesValue : NoValue;
        }

        /// <summary>
        /// The boolean that the engine's text stands for: "1" is true, anything else false.
        /// </summary>
        public static bool GetTrueFalseValue(string value)
        {
            return value == YesValue;
        }
    }
}
