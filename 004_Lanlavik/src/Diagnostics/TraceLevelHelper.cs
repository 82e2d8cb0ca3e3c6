/*
 * Converts between trace levels: it reads one from the Trace command-line option and maps one onto
 * an Application Insights SeverityLevel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.ApplicationInsights.DataContracts;

namespace Lanlavik.Diagnostics
{
    internal class TraceLevelHelper
    {
        private const string TraceLevelCommandLineOption = "Trace";

        // --Trace
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static Nullable<TraceLevel> GetCommandLineTraceLevelValue()
        {
            try
            {
                // The flag defaults to "0" when absent. Enum.Parse accepts member names or numeric
                // text, and a number with no named member still parses. Any failure, including one
                // from the command-line lookup, yields null.
                TraceLevel? cLTraceLevel = (TraceLevel)Enum.Parse(typeof(TraceLevel), CommandLineHelper.GetValueFlag(TraceLevelCommandLineOption, "0"));
                return cLTraceLevel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static SeverityLevel GetSeverityLevel(TraceLevel traceLevel)
        {
            // Only these three levels map; any other, such as Off, throws
            // InvalidOperationException. The table is rebuilt on every call.
            Dictionary<TraceLevel, SeverityLevel> dictionary = new Dictionary<TraceLevel, SeverityLevel>()
            {
                {TraceLevel.Error, SeverityLevel.Error},
                {TraceLevel.Warning, SeverityLevel.Warning},
                {TraceLevel.Verbose, SeverityLevel.Verbose}
            };
            SeverityLevel severityLevel;
            if (dictionary.TryGetValue(traceLevel, out severityLevel))
            {
                return severityLevel;
            }

            throw new System.InvalidOperationException("Paramètre \"traceLevel\" défini avec une valeur non gérée par l'implémentation courante");
        }
    }
}
