using Lanlavik.Configuration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Lanlavik
{
    /// <summary>
    /// Classe permettant de récupérer les valeurs unitaires et le nom du fichier exécutable.
    /// </summary>
    public static class CommandLineHelper
    {
        /// <summary>
        /// Stores the command line data.
        /// </summary>
        private static Dictionary<string, string> _commandLineOptions;

        /// <summary>
        /// Get the <code>_commandLineOptions</code> collection value corresponding to the key.
        /// </summary>
        /// <param name="flagName">Key to look for.</param>
        /// <param name="defaultValue">Default value to set if the key doesn't exist.</param>
        /// <returns>Value corresponding to the key given.</returns>
        public static string GetValueFlag(string flagName, string defaultValue)
        {
            // This returns the default when the flag is absent. Pass null as the default to test
            // for presence, as SetValueFlag does.
            return GetFlag(flagName, defaultValue);
        }

        /// <summary>
        /// Gets the name of the executable file.
        /// </summary>
        public static string ExeName
        {
            get
            {
                // Index 0 of the command-line array is the program itself, so this never holds a
                // flag.
                return Environment.GetCommandLineArgs()[0];
            }
        }


        /// <summary>
        /// Retrieves the value of the the unique flag.
        /// </summary>
        /// <param name="flagName">Name of the flag to search.</param>
        /// <param name="defaultValue">Default value if the flag is not found.</param>
        /// <returns>Flag value.</returns>
        public static bool GetBooleanFlag(string flagName, bool defaultValue)
        {
            // If the value is not "true" or "false" (case ignored), the FormatException is
            // swallowed and the caller's default is returned. For example, "/Debug:yes" falls back
            // to the default.
            bool found = defaultValue;
            try
            {
                // The value of a flag given without a value is "true", so a bare "/Debug" turns
                // the flag on.
                found = Convert.ToBoolean(GetFlag(flagName, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
            }
            catch (FormatException) { }

            return found;
        }

        /// <summary>
        /// Checks if IW is execute in debug mode.
        /// </summary>
        /// <returns>True if IW is running in debug mode.</returns>
        internal static bool IsDebugMode()
        {
            // Debug mode is on if any one source enables it: the command line, the registry
            // setting, or the environment variable compared case-insensitively with "True".
            return CommandLineHelper.GetBooleanFlag("Debug", false) || DebugSetting.IsActiveDebugModeRegistry || EnvironmentVariableHelper.Is("IW_DEBUG_MODE", bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks if IW is execute in debug mode dev.
        /// </summary>
        /// <returns>True if IW is running in debug mode dev.</returns>
        internal static bool IsDebugDevMode()
        {
            // The same registry setting that turns on debug mode also turns on debug dev mode.
            return CommandLineHelper.GetBooleanFlag("DebugDev", false) || DebugSetting.IsActiveDebugModeRegistry || EnvironmentVariableHelper.Is("IW_DEBUGDEV_MODE", bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks if IW is execute in debug web mode.
        /// </summary>
        /// <returns>True si IW is running in debug web mode.</returns>
        internal static bool IsDebugWebMode()
        {
            return GetBooleanFlag("DebugWeb", false);
        }

        /// <summary>
        /// Gets the value of a flag in the arguments array.
        /// </summary>
        /// <param name="flagName">Name of the flag to search.</param>
        /// <param name="defaultValue">Default value if the flag is not found.</param>
        /// <returns>Flag value.</returns>
        private static string GetFlag(string flagName, string defaultValue)
        {
            string foundValue = defaultValue;
            // Keys are stored in lower case, so flag lookup is case-insensitive. "/DEBUG" matches
            // "debug".
            flagName = flagName.ToLowerInvariant();

            // Check if _commandLineOptions exist.
            if (_commandLineOptions == null)
            {
                // The dictionary is filled once, on the first call, and reused afterwards. This
                // lazy fill is not locked, so two threads making the first call at the same time
                // can both parse.
                _commandLineOptions = new Dictionary<string, string>();

                string[] commandLineArguments = Environment.GetCommandLineArgs();
                foreach (string arg in commandLineArguments)
                {
                    // If the argument is an option.
                    int opt = IsOption(arg);
                    // IsOption returns the prefix length: 0 for a non-option, 1 for "-" or "/",
                    // and 2 for "--".
                    if (opt != 0)
                    {
                        // Isolate the option name.
                        string option = arg.Substring(opt);

                        // By default, the value is set to true.
                        string val = "true";

                        // Split option name in two (if ':' or '=' exist).
                        SplitOptionAndValue(ref option, ref val);

                        // Add the option in the collection.
                        _commandLineOptions[option] = val;

                        // On the first call the dictionary is still being built, so the match is
                        // taken while parsing instead of by a lookup.
                        if (string.Equals(option, flagName, StringComparison.Ordinal))
                            foundValue = val;
                    }
                }
            }
            // If _commandLineOptions exist, we directly get the corresponding value.
            else if (_commandLineOptions.ContainsKey(flagName))
                foundValue = _commandLineOptions[flagName];

            // A flag that appears twice keeps the value of its last occurrence.
            return foundValue;
        }

        /// <summary>
        /// Updates the value of an existing flag or adds a new flag at the end of the array.
        /// </summary>
        /// <param name="flagName">Name of the flag to modify.</param>
        /// <param name="value">Value of the flag.</param>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "flag", Justification = "The class is a helper, we keep the name in lower case.")]
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "The class is a helper, we keep the name in lower case.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void SetValueFlag(string flagName, string value)
        {
            // Option names are stored in lower case.
            flagName = flagName.ToLowerInvariant();

            // Add or change the value of the option in the collection.
            if (GetValueFlag(flagName, null) != null)
                _commandLineOptions[flagName] = value;
            else
                _commandLineOptions.Add(flagName, value);
        }

        /// <summary>
        /// Checks if the command line parameter is an option.
        /// </summary>
        /// <param name="opt">The command line parameter.</param>
        /// <returns>1 if the parameter is an option.</returns>
        private static int IsOption(string opt)
        {
            // For example, "--x" gives 2, "-x" and "/x" give 1, and "--" or "-" gives 0.
            char[] c = null;

            // If the option hasn't two characters, this isn't an option.
            if (opt.Length < 2)
                return 0;
            // If the option has more than two characters, check the first three.
            else if (opt.Length > 2)
            {
                // Only the first three characters are read. "--" followed by a name character
                // means a double-dash option; anything else falls through to the single-character
                // check below.
                c = opt.ToCharArray(0, 3);
                if (c[0] == '-' && c[1] == '-' && CommandLineHelper.IsOptionNameChar(c[2]))
                    return 2;
            }
            else
                c = opt.ToCharArray(0, 2);

            // If the first two characters are "--" but the third is not a name character, the
            // result is 0 here, because '-' is not a name character.
            if (c[0] == '-' || c[0] == '/')
            {
                if (CommandLineHelper.IsOptionNameChar(c[1]))
                    return 1;
            }

            return 0;
        }

        /// <summary>
        /// Checks if a character is allowed for an option name.
        /// </summary>
        /// <param name="c">Character to check.</param>
        /// <returns>True if the character is valid.</returns>
        private static bool IsOptionNameChar(char c)
        {
            // '?' is allowed so that "/?" parses as an option named "?".
            return char.IsLetterOrDigit(c) || c == '?';
        }

        /// <summary>
        /// Split option name in two (if ':' or '=' exist).
        /// </summary>
        /// <param name="opt">Option name.</param>
        /// <param name="val">Option val.</param>
        private static void SplitOptionAndValue(ref string opt, ref string val)
        {
            // Check if value is follow by '=' or ':' separator.
            int index = opt.IndexOfAny(new char[2] { ':', '=' });

            // If the option hasn't option name or only '=' or ':', return the option name with the default value (true).
            if (index < 1)
            {
                // An index of 0 means the text starts with the separator. The whole text then
                // becomes the name, with the default value kept.
                opt = opt.ToLowerInvariant();
            }
            // Split option and value in accordingly.
            else
            {
                // Only the first ':' or '=' splits. In "/path:c:\x", the value is "c:\x" and the
                // name is "path".
                val = opt.Substring(index + 1);
                opt = opt.Substring(0, index).ToLowerInvariant();
            }
        }
    }
}
