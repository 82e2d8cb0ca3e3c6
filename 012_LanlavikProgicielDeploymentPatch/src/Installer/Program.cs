/*
 * Parses the command line, applies an optional UI culture, and then hands the parsed options to
 * Patcher.Patch. Before the call, missing values are given defaults and the parameters are turned
 * into strings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace Lanlavik.Progiciel.Deployment.Patch.Installer
{
    internal class Program
    {
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            MessageId = "args"
            )]
        [STAThread]
        private static void Main(string[] args)
        {
            CommandLineOptions commandLineOptions = new CommandLineOptions(args);
            // The culture is applied before Patch runs, so the forced resource culture and the
            // thread UI culture are already set while patching.
            TrySetCurrentCultureFromArgument(commandLineOptions.CultureInfo);

            // The config directory falls back to the working directory and the application path
            // falls back to an empty string. Each parameter is converted with ToString, and null
            // is passed when there are no parameters.
            Patcher.Patch(commandLineOptions.QuietMode,
                          commandLineOptions.ConfigDirectoryPath ?? Directory.GetCurrentDirectory(),
                          commandLineOptions.Parameters != null
                              ? ((IEnumerable<object>)commandLineOptions.Parameters.ToArray()).Select(param => param.ToString())
                              : null,
                          commandLineOptions.ApplicationPath ?? string.Empty,
                          commandLineOptions.ForcedMode);
        }

        private static void TrySetCurrentCultureFromArgument(string cultureparam)
        {
            // A null or empty name leaves the current culture unchanged.
            if (!string.IsNullOrEmpty(cultureparam))
            {
                // An unrecognised culture name is only traced, so startup goes on with the
                // existing culture.
                try
                {
                    var culture = CultureInfo.GetCultureInfo(cultureparam);
                    ResourceHelper.ForcedCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                }
                catch (CultureNotFoundException ex)
                {
                    Trace.Write(ex);
                }
            }
        }
    }
}
