using System;


namespace Lanlavik.Reporting.Data
{
    /// <summary>
    /// Action to apply when a data source timeout occurs.
    /// </summary>
    public enum DataTimeoutAction
    {
        /// <summary>
        /// Continue the process but send a NotifyDataContinue event.
        /// </summary>
        Continue,

        /// <summary>
        /// Continue the process, no notification send.
        /// </summary>
        Ignore,

        /// <summary>
        /// Stop the provider work.
        /// </summary>
        Break
    }
}
