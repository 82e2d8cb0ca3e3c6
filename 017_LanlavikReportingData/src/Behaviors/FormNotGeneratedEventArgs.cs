using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors
{
    /// <summary>
    /// Reasons passed to FormNotGenerated. Handlers tell a user abort from a data or validation
    /// failure by this value.
    /// </summary>
    public enum FormNotGeneratedReason
    {
        /// <summary>
        /// Done when we can't process the global data.cs
        /// </summary>
        DataError,

        /// <summary>
        /// Done when we can't process the report data.cs
        /// </summary>
        ReportDataError,
        /// <summary>
        /// UserAborted
        /// </summary>
        UserAborted,
        /// <summary>
        /// Validation failed
        /// </summary>
        ValidationError,
        DataNotFound
    }

    /// <summary>
    /// Parameters for the event <see cref="IRenderBehavior.FormNotGenerated"/>
    /// </summary>
    public class FormNotGeneratedEventArgs : BehaviorEventArgs
    {
        /// <summary>
        /// Gets a value indicating the reason for which the form has not been generated
        /// </summary>
        public FormNotGeneratedReason Reason
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new FormNotGeneratedEventArgs
        /// </summary>
        /// <param name="reason">The reason for which the form has not been generated</param>
        public FormNotGeneratedEventArgs(FormNotGeneratedReason reason)
        {
            // Set once. The private setter keeps it fixed for every handler.
            this.Reason = reason;
        }
    }
}
