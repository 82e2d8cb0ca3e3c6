using System;
using System.Collections.Generic;

namespace Lanlavik.Progiciel.Deployment.Patch.Installer
{
    /// <summary>
    /// Ligne de commande du patch : -Q (silencieux), -F (forcé), -CultureInfo=, -Dir=, -App=, puis les
    /// patches suivants (le premier est l'exécutable du patch suivant, les autres ses paramètres).
    /// </summary>
    internal class CommandLineOptions
    {
        const string QuietOption = "-Q";
        const string ForcedOption = "-F";
        const string CultureInfoOption = "-CultureInfo=";
        const string ConfigDirectoryOption = "-Dir=";
        const string ApplicationOption = "-App=";

        readonly List<string> _parameters = new List<string>();

        /// <summary>
        /// Lit les arguments ; les options peuvent venir avant ou après les patches suivants.
        /// </summary>
        internal CommandLineOptions(string[] args)
        {
            foreach (string arg in args)
            {
                if (string.Equals(arg, QuietOption, StringComparison.OrdinalIgnoreCase))
                {
                    QuietMode = true;
                }
                else if (string.Equals(arg, ForcedOption, StringComparison.OrdinalIgnoreCase))
                {
                    ForcedMode = true;
                }
                else if (arg.StartsWith(CultureInfoOption, StringComparison.OrdinalIgnoreCase))
                {
                    CultureInfo = GetValue(arg, CultureInfoOption);
                }
                else if (arg.StartsWith(ConfigDirectoryOption, StringComparison.OrdinalIgnoreCase))
                {
                    ConfigDirectoryPath = GetValue(arg, ConfigDirectoryOption);
                }
                else if (arg.StartsWith(ApplicationOption, StringComparison.OrdinalIgnoreCase))
                {
                    ApplicationPath = GetValue(arg, ApplicationOption);
                }
                else if (arg.Trim().Length > 0)
                {
                    _parameters.Add(arg.Trim().Trim('"'));
                }
            }
        }

        /// <summary>
        /// Mode silencieux (-Q) : rien n'est affiché.
        /// </summary>
        internal bool QuietMode { get; private set; }

        /// <summary>
        /// Mode forcé (-F) : les applications lancées sont fermées et le patch va jusqu'au bout.
        /// </summary>
        internal bool ForcedMode { get; private set; }

        /// <summary>
        /// Nom de la culture des messages (-CultureInfo=), null si absent.
        /// </summary>
        internal string CultureInfo { get; private set; }

        /// <summary>
        /// Dossier de config (-Dir=), null si absent.
        /// </summary>
        internal string ConfigDirectoryPath { get; private set; }

        /// <summary>
        /// Application à relancer après le dernier patch (-App=), null si absent.
        /// </summary>
        internal string ApplicationPath { get; private set; }

        /// <summary>
        /// Patches suivants, null si aucun.
        /// </summary>
        internal List<string> Parameters { get { return _parameters.Count > 0 ? _parameters : null; } }

        static string GetValue(string arg, string option)
        {
            return arg.Substring(option.Length).Trim().Trim('"');
        }
    }
}
