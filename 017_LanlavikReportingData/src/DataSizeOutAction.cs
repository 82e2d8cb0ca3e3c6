namespace Lanlavik.Reporting.Data
{
    /// <summary>
    /// Action to apply when data size reaches the threshold; Continue is the value that causes
    /// NotifyDataContinue.
    /// </summary>
    public enum DataSizeOutAction
    {
        /// <summary>
        /// Continue the process but send a NotifyDataContinue event.
        /// </summary>
        Continue,

        /// <summary>
        /// Continue the process, no notification.
        /// </summary>
        Ignore,

        /// <summary>
        /// Stop the provider work.
        /// </summary>
        Break
    }
}
