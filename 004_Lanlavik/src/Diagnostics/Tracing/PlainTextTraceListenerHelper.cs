/*
 * Turns trace messages and exceptions into the text written by PlainTextTraceListener. A message
 * without context becomes one line. A message with context, and every exception, becomes a block
 * framed by a delimiter line: a header with date and optional level, the application context, the
 * message or exception details, then a closing delimiter. Each piece starts with its own \r\n, so
 * pieces are concatenated in order and a block is separated from earlier text by a line break.
 * Dates and numbers use the current culture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;

namespace Lanlavik.Diagnostics.Tracing
{
    internal static class PlainTextTraceListenerHelper
    {
        /// <summary>
        /// The same line opens and closes every block entry, so a block lies between a pair of
        /// these lines.
        /// </summary>
        private const string LogEntryDelimiter = "################################################################################################";

        #region Log entry formaters

        /// <summary>
        /// Starts with a line break and the delimiter, then the current local time in the culture's
        /// general date/long time (G) format. The TraceLevel line is added only when a level is
        /// passed, which FormatMessage always does and FormatException never does.
        /// </summary>
        public static string GetLogEntryHeader(TraceLevel? traceLevel = null)
        {
            StringBuilder entryHeader = new StringBuilder();

            entryHeader.Append(string.Format(CultureInfo.CurrentCulture, "\r\n{0}", LogEntryDelimiter));
            entryHeader.Append(string.Format(CultureInfo.CurrentCulture, "\r\nDate : {0:G}", DateTime.Now));

            if (traceLevel.HasValue)
            {
                entryHeader.Append(string.Format(CultureInfo.CurrentCulture, "\r\nTraceLevel : {0}", traceLevel));
            }

            return entryHeader.ToString();
        }

        public static string GetLogEntryFooter()
        {
            // Preceded by a line break, so the closing delimiter sits on its own line after the
            // last detail.
            return string.Format(CultureInfo.CurrentCulture, "\r\n{0}", LogEntryDelimiter);
        }

        /// <summary>
        /// Writes four fixed section labels in order (executable, operating system, application,
        /// application context), so they appear even when their values are empty. Optional values
        /// are appended as [Label = value] only when non-empty or non-null. The context argument is
        /// dereferenced without a null check.
        /// </summary>
        public static string FormatApplicationContextInformations(TraceContext applicationInformationsForLog)
        {
            StringBuilder applicationContextInformations = new StringBuilder();
            applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, "\r\nInformations :"));
            applicationContextInformations.Append("\r\n   - Exécutable :");
            applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [Fichier = {0}]", applicationInformationsForLog.ApplicationFileName));
            applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [Date de création = {0:G}]", applicationInformationsForLog.ApplicationFileCreationDate));
            applicationContextInformations.Append("\r\n   - Operating System :");
            applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [Version System = {0}]", applicationInformationsForLog.OSVersion));

            if (!string.IsNullOrEmpty(applicationInformationsForLog.WindowsUserId))
            {
                applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [WindowsUserId = {0}]", applicationInformationsForLog.WindowsUserId));
            }

            applicationContextInformations.Append("\r\n   - Application :");

            if (!string.IsNullOrEmpty(applicationInformationsForLog.ApplicationVersion))
            {
                applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [Version Application = {0}]", applicationInformationsForLog.ApplicationVersion));
            }

            // The tool version is shown only when both the assembly name and the version are
            // present.
            if (!string.IsNullOrEmpty(applicationInformationsForLog.FrameworkAssemblyVersion) && !string.IsNullOrEmpty(applicationInformationsForLog.FrameworkAssemblyName))
            {
                applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [Version Outils ({0}) = {1}]", applicationInformationsForLog.FrameworkAssemblyName, applicationInformationsForLog.FrameworkAssemblyVersion));
            }

            if (!string.IsNullOrEmpty(applicationInformationsForLog.SqlVersion))
            {
                applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [Version SQL = {0}]", applicationInformationsForLog.SqlVersion));
            }

            if (!string.IsNullOrEmpty(applicationInformationsForLog.SqlDataSource))
            {
                applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [DataSource SQL = {0}]", applicationInformationsForLog.SqlDataSource));
            }

            // Configuration needs both a name and a type; they are joined with no separator, so
            // name Prod and type X print as [Configuration = ProdX].
            if (!string.IsNullOrEmpty(applicationInformationsForLog.ServiceProviderInstanceConfigurationName) && applicationInformationsForLog.ServiceProviderInstanceConfigurationType != null)
            {
                applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [Configuration = {0}{1}]", applicationInformationsForLog.ServiceProviderInstanceConfigurationName, applicationInformationsForLog.ServiceProviderInstanceConfigurationType));
            }

            applicationContextInformations.Append("\r\n   - Contexte applicatif :");

            // User context fields are shown only when the flag says the context is available;
            // otherwise the section gets the stated reason, or the French fallback text when no
            // reason is given.
            if (applicationInformationsForLog.IsCurrentContextAvailable)
            {
                if (!string.IsNullOrEmpty(applicationInformationsForLog.ClientId))
                {
                    applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [ClientId = {0}]", applicationInformationsForLog.ClientId));
                }

                if (applicationInformationsForLog.DomainId != null)
                {
                    // DomainId is nullable, so Value is read only after the null check.
                    applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [DomainId = {0}]", applicationInformationsForLog.DomainId.Value));
                }

                if (!string.IsNullOrEmpty(applicationInformationsForLog.ApplicationUserId))
                {
                    applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [UserId = {0}]", applicationInformationsForLog.ApplicationUserId));
                }

                if (applicationInformationsForLog.CurrentCulture != null)
                {
                    applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [CurrentCulture = {0}]", applicationInformationsForLog.CurrentCulture));
                }

                if (!string.IsNullOrEmpty(applicationInformationsForLog.CurrentForm))
                {
                    applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [CurrentForm = {0}]", applicationInformationsForLog.CurrentForm));
                }
            }
            else
            {
                applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " {0}", !string.IsNullOrEmpty(applicationInformationsForLog.CurrentContextUnavailabilityReason) ? applicationInformationsForLog.CurrentContextUnavailabilityReason : "Non disponible"));
            }

            // pour afficher les informations complementaire
            if (!string.IsNullOrEmpty(applicationInformationsForLog.SpecificApplicationInformationsForLog))
            {
                // Extra free text starts on a new line; extended properties follow without a line
                // break, so they land on that line, or on the application context line when there
                // is no extra text.
                applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, "\r\nInformations complémentaires : {0}", applicationInformationsForLog.SpecificApplicationInformationsForLog));
            }

            // pour afficher les informations supplémentaires
            foreach (KeyValuePair<string, string> pair in applicationInformationsForLog.ExtendedProperties)
            {
                // Each pair is appended as [key = value] in dictionary enumeration order, with no
                // escaping of brackets or equals signs.
                applicationContextInformations.Append(string.Format(CultureInfo.CurrentCulture, " [{0} = {1}]", pair.Key, pair.Value));
            }

            return applicationContextInformations.ToString();
        }

        public static string FormatMessage(string message, TraceLevel traceLevel, TraceContext applicationTraceContext = null)
        {
            if (applicationTraceContext == null)
            {
                // Without context the result is a single line 'date : LEVEL : message', e.g. '...
                // : WARNING : Disk low', with the level name upper-cased using the current
                // culture.
                return string.Format(CultureInfo.CurrentCulture, "{0:G} : {1} : {2}", DateTime.Now, traceLevel.ToString().ToUpper(CultureInfo.CurrentCulture), message);
            }

            var entry = new StringBuilder();

            // The level here is not nullable, so a block message always has a TraceLevel line,
            // including Off when the caller gave no parameters.
            entry.Append(GetLogEntryHeader(traceLevel));

            if (applicationTraceContext != null)
            {
                entry.Append(FormatApplicationContextInformations(applicationTraceContext));
            }

            entry.Append(string.Format(CultureInfo.CurrentCulture, "\r\nMessage : {0}", message));

            entry.Append(GetLogEntryFooter());

            return entry.ToString();
        }

        public static string FormatException(Exception exception, TraceExceptionParameters exceptionParams, TraceContext applicationTraceContext = null)
        {
            var entry = new StringBuilder();

            // Exception blocks get a header without a level; the Information and UniqueId lines
            // appear only when exceptionParams is given and that value is non-empty.
            entry.Append(GetLogEntryHeader());

            if (applicationTraceContext != null)
            {
                entry.Append(FormatApplicationContextInformations(applicationTraceContext));
            }

            if (exceptionParams != null && !string.IsNullOrEmpty(exceptionParams.Information))
            {
                entry.Append(string.Format(CultureInfo.CurrentCulture, "\r\nMessage : {0}", exceptionParams.Information));
            }

            if (exceptionParams != null && !string.IsNullOrEmpty(exceptionParams.UniqueId))
            {
                entry.Append(string.Format(CultureInfo.CurrentCulture, "\r\nId : {0}", exceptionParams.UniqueId));
            }

            entry.Append(FormatExceptionDetails(exception));
            entry.Append(GetLogEntryFooter());
            return entry.ToString();
        }

        /// <summary>
        /// Recurses through InnerException, each level labelled 'Exception Origin :' and laid out
        /// the same way, so a chain of three exceptions gives three type/message groups in
        /// outer-to-inner order.
        /// </summary>
        public static string FormatExceptionDetails(Exception exception)
        {
            var entry = new StringBuilder();

            entry.Append(string.Format(CultureInfo.CurrentCulture, "\r\nException Type : {0}", exception.GetType().ToString()));
            entry.Append(string.Format(CultureInfo.CurrentCulture, "\r\nException Message : {0}", exception.Message));

            if (!string.IsNullOrEmpty(exception.StackTrace))
            {
                entry.Append("\r\nException StackTrace :");

                // Splits on Environment.NewLine and drops empty pieces, then puts each frame on
                // its own line with \r\n, whatever the platform newline.
                string[] stackTrace = exception.StackTrace.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string line in stackTrace)
                {
                    entry.Append(string.Format(CultureInfo.CurrentCulture, "\r\n{0}", line));
                }
            }

            if (exception.InnerException != null)
            {
                entry.Append("\r\nException Origin :");
                entry.Append(FormatExceptionDetails(exception.InnerException));
            }

            return entry.ToString();
        }
        #endregion
    }
}
