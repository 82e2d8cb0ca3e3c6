using System;
using System.Resources;

namespace Lanlavik.Diagnostics.Tracing
{
    /// <summary>
    /// This class provides a set of telemetry parameters sent to Appinsights web service when raising a trace exception call
    /// </summary>
    internal sealed class TraceExceptionParameters : TraceEntityWithParametersAndMetrics
    {
        /// <summary>
        /// The public field can be written directly, which skips the SeverityLevel property update
        /// done by the setter below.
        /// </summary>
        public TraceLevel _traceEntityLevel;

        //TraceLevel used to raise this trace call
        public TraceLevel TraceEntityLevel
        {
            get { return _traceEntityLevel; }
            // Keeps the SeverityLevel property in step with the level each time the level is set.
            private set
            {
                _traceEntityLevel = value;
                SeverityLevel = TraceLevelHelper.GetSeverityLevel(value).ToString();
            }
        }

        //String-representation of the SeverityLevel used to raise this trace call , only used by Appinsights Analytics to provide statistics grouping by this property
        public string SeverityLevel
        {
            get { return GetPropertyValue("SeverityLevel"); }
            set { SetProperty("SeverityLevel", value); }
        }

        //Additional information about the exception call
        public string Information
        {
            // Stored under the property key "Message", not "Information".
            get { return GetPropertyValue("Message"); }
            set { SetProperty("Message", value); }
        }

        //UniqueId of the error (shown on the end-user interface instead of the exception content or the exception message)
        public string UniqueId
        {
            get { return GetPropertyValue("UniqueId"); }
            set { SetProperty("UniqueId", value); }
        }

        #region Ctors

        /// <summary>
        /// Empty information or id strings are not stored, so those properties stay absent rather
        /// than empty.
        /// </summary>
        public TraceExceptionParameters(string uniqueId = null, string information = null, TraceLevel traceLevel = TraceLevel.Error)
        {
            // Set first so the SeverityLevel property is always present, even with no other
            // arguments.
            TraceEntityLevel = traceLevel;

            if (!string.IsNullOrEmpty(information))
            {
                Information = information;
            }

            if (!string.IsNullOrEmpty(uniqueId))
            {
                UniqueId = uniqueId;
            }
        }

        #endregion
    }
}
