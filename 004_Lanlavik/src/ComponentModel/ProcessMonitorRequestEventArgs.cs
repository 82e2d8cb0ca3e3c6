namespace Lanlavik.ComponentModel
{
    using System;

    /// <summary>
    /// Process monitor request event arguments
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    /// <typeparam name="TContext"></typeparam>
    public class ProcessMonitorRequestEventArgs<TResult, TContext> : EventArgs
    {
        #region Properties
        /// <summary>
        /// Get or set the monitor's context
        /// </summary>
        public TContext Context { get; set; }

        /// <summary>
        /// Get or set the current progress value
        /// </summary>
        public TResult CurrentValue { get; set; }
        #endregion
    }
}
