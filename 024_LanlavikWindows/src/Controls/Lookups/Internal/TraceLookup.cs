/*
 * Writes one verbose trace line for each lookup step. Each public method passes its own step name,
 * and some also pass values, to the single Write method. Begin and End pairs bracket a step, so
 * nesting shows in the trace as matching lines. When tracing is off or below Verbose, a call costs
 * only the level check.
 */
using System.Globalization;
using Lanlavik.Diagnostics;

namespace Lanlavik.Windows.Controls.Lookups.Internal
{
    /// <summary>
    /// Verbose traces of the lookup steps (commit, cancel, initialisation, conversions, keyboard), written to the
    /// framework trace with the type of the object that runs the step.
    /// </summary>
    internal static class TraceLookup
    {
        /// <summary>
        /// Each step method without values writes just the step name and the sender's type. For
        /// example, it writes "Lookup AfterCancel_Begin [String]" when the sender is a string.
        /// </summary>
        internal static void AfterCancel_Begin(object sender)
        {
            Write(sender, "AfterCancel_Begin");
        }

        internal static void AfterCancel_End(object sender)
        {
            Write(sender, "AfterCancel_End");
        }

        internal static void AfterUpdateSource(object sender)
        {
            Write(sender, "AfterUpdateSource");
        }

        internal static void AllowUpdateSource(object sender)
        {
            Write(sender, "AllowUpdateSource");
        }

        internal static void BeforeCancel_Begin(object sender)
        {
            Write(sender, "BeforeCancel_Begin");
        }

        internal static void BeforeCancel_End(object sender)
        {
            Write(sender, "BeforeCancel_End");
        }

        /// <summary>
        /// BeforeUpdateSource has Begin and End variants, while AfterUpdateSource and
        /// AllowUpdateSource each write a single line, so only the first shows up as a bracketed
        /// pair.
        /// </summary>
        internal static void BeforeUpdateSource_Begin(object sender)
        {
            Write(sender, "BeforeUpdateSource_Begin");
        }

        internal static void BeforeUpdateSource_End(object sender)
        {
            Write(sender, "BeforeUpdateSource_End");
        }

        internal static void CloseAndCommitLookup_Begin(object sender)
        {
            Write(sender, "CloseAndCommitLookup_Begin");
        }

        internal static void CloseAndCommitLookup_End(object sender)
        {
            Write(sender, "CloseAndCommitLookup_End");
        }

        internal static void CommitNewSelectedRow_Begin(object sender)
        {
            Write(sender, "CommitNewSelectedRow_Begin");
        }

        internal static void CommitNewSelectedRow_End(object sender)
        {
            Write(sender, "CommitNewSelectedRow_End");
        }

        internal static void CommitWithEditModeButWithoutUpdateSource_Begin(object sender)
        {
            Write(sender, "CommitWithEditModeButWithoutUpdateSource_Begin");
        }

        internal static void CommitWithEditModeButWithoutUpdateSource_End(object sender)
        {
            Write(sender, "CommitWithEditModeButWithoutUpdateSource_End");
        }

        internal static void Commit_Begin(object sender)
        {
            Write(sender, "Commit_Begin");
        }

        internal static void Commit_End(object sender)
        {
            Write(sender, "Commit_End");
        }

        /// <summary>
        /// CreateInitializeParams, CreateParams and Initialize mark single points rather than
        /// spans, and none of them has an End counterpart.
        /// </summary>
        internal static void CreateInitializeParams(object sender)
        {
            Write(sender, "CreateInitializeParams");
        }

        internal static void CreateParams(object sender)
        {
            Write(sender, "CreateParams");
        }

        internal static void Initialize(object sender)
        {
            Write(sender, "Initialize");
        }

        internal static void OnCancel_Begin(object sender)
        {
            Write(sender, "OnCancel_Begin");
        }

        internal static void OnCancel_End(object sender)
        {
            Write(sender, "OnCancel_End");
        }

        internal static void OnCommitSelectionExecuted(object sender)
        {
            Write(sender, "OnCommitSelectionExecuted");
        }

        /// <summary>
        /// Step names keep their spelling, as in OnCommited and OnCommiting, so searches in the
        /// trace output must use these exact strings.
        /// </summary>
        internal static void OnCommited_Begin(object sender)
        {
            Write(sender, "OnCommited_Begin");
        }

        internal static void OnCommited_End(object sender)
        {
            Write(sender, "OnCommited_End");
        }

        internal static void OnCommiting_Begin(object sender)
        {
            Write(sender, "OnCommiting_Begin");
        }

        internal static void OnCommiting_End(object sender)
        {
            Write(sender, "OnCommiting_End");
        }

        /// <summary>
        /// The focus steps take no values, so their lines show nothing about the focused element
        /// beyond the sender's type.
        /// </summary>
        internal static void OnPreviewGotKeyboardFocus_Begin(object sender)
        {
            Write(sender, "OnPreviewGotKeyboardFocus_Begin");
        }

        internal static void OnPreviewGotKeyboardFocus_End(object sender)
        {
            Write(sender, "OnPreviewGotKeyboardFocus_End");
        }

        internal static void OnPreviewLostKeyboardFocus_Begin(object sender)
        {
            Write(sender, "OnPreviewLostKeyboardFocus_Begin");
        }

        internal static void OnPreviewLostKeyboardFocus_End(object sender)
        {
            Write(sender, "OnPreviewLostKeyboardFocus_End");
        }

        internal static void OnPreviewTabKeyDown_Begin(object sender)
        {
            Write(sender, "OnPreviewTabKeyDown_Begin");
        }

        internal static void OnPreviewTabKeyDown_End(object sender)
        {
            Write(sender, "OnPreviewTabKeyDown_End");
        }

        internal static void UpdateSourceOfFrameworkElement_Begin(object sender)
        {
            Write(sender, "UpdateSourceOfFrameworkElement_Begin");
        }

        internal static void UpdateSourceOfFrameworkElement_End(object sender)
        {
            Write(sender, "UpdateSourceOfFrameworkElement_End");
        }

        /// <summary>
        /// The value is appended after " : " using its ToString, so what appears depends on the
        /// value's type; null is written as "null".
        /// </summary>
        internal static void CallInitialize_Begin(object sender, object value)
        {
            Write(sender, "CallInitialize_Begin", value);
        }

        internal static void CallInitialize_End(object sender, object value)
        {
            Write(sender, "CallInitialize_End", value);
        }

        /// <summary>
        /// EntityToKey and KeyToEntity each write one line with the value they are given.
        /// </summary>
        internal static void EntityToKey(object sender, object value)
        {
            Write(sender, "EntityToKey", value);
        }

        internal static void KeyToEntity(object sender, object value)
        {
            Write(sender, "KeyToEntity", value);
        }

        /// <summary>
        /// The key steps pass a value that Write appends like any other, through ToString.
        /// </summary>
        internal static void OnKeyDown_Begin(object sender, object value)
        {
            Write(sender, "OnKeyDown_Begin", value);
        }

        internal static void OnKeyDown_End(object sender, object value)
        {
            Write(sender, "OnKeyDown_End", value);
        }

        internal static void OnPreviewKeyDown_Begin(object sender, object value)
        {
            Write(sender, "OnPreviewKeyDown_Begin", value);
        }

        internal static void OnPreviewKeyDown_End(object sender, object value)
        {
            Write(sender, "OnPreviewKeyDown_End", value);
        }

        /// <summary>
        /// SaveNewEntity and UnknownValueToNewEntity log only the value they receive.
        /// </summary>
        internal static void SaveNewEntity(object sender, object value)
        {
            Write(sender, "SaveNewEntity", value);
        }

        internal static void UnknownValueToNewEntity(object sender, object value)
        {
            Write(sender, "UnknownValueToNewEntity", value);
        }

        /// <summary>
        /// Filter and Search steps append two values joined by " | ". Example: a string sender with
        /// param "ab" and true gives "Lookup Filter_Begin [String] : ab | True".
        /// </summary>
        internal static void Filter_Begin(object sender, object param, bool withAutoCompletion)
        {
            Write(sender, "Filter_Begin", param, withAutoCompletion);
        }

        internal static void Filter_End(object sender, object param, bool withAutoCompletion)
        {
            Write(sender, "Filter_End", param, withAutoCompletion);
        }

        internal static void Search_Begin(object sender, object param, bool withAutoCompletion)
        {
            Write(sender, "Search_Begin", param, withAutoCompletion);
        }

        internal static void Search_End(object sender, object param, bool withAutoCompletion)
        {
            Write(sender, "Search_End", param, withAutoCompletion);
        }

        /// <summary>
        /// StepBegin and StepEnd write the given step text exactly as passed, adding no suffix, so
        /// callers supply the full name.
        /// </summary>
        internal static void StepBegin(object sender, string step)
        {
            Write(sender, step);
        }

        internal static void StepEnd(object sender, string step)
        {
            Write(sender, step);
        }

        /// <summary>
        /// The params array is empty for calls that pass only a step, so no " : " suffix is added.
        /// </summary>
        private static void Write(object sender, string step, params object[] values)
        {
            // Returns before any formatting when tracing is off or its current level is below
            // Verbose.
            if (!Trace.IsEnabled || Trace.CurrentTraceLevel < TraceLevel.Verbose)
            {
                return;
            }

            // A null sender is shown as "-". Otherwise only the short type name is used, without
            // its namespace.
            string message = string.Format(CultureInfo.InvariantCulture, "Lookup {0} [{1}]", step, sender == null ? "-" : sender.GetType().Name);
            if (values.Length > 0)
            {
                // Each value becomes its ToString text or "null", and the texts are joined with "
                // | " in the order they were passed.
                message += " : " + string.Join(" | ", System.Array.ConvertAll(values, v => v == null ? "null" : v.ToString()));
            }

            // The line is written at Verbose level, the same level checked at the start.
            Trace.WriteLine(message, TraceLevel.Verbose);
        }
    }
}
