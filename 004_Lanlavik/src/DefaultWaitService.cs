/*
 * Supplies an IWaitService whose members have no effect: each getter returns a fixed neutral value
 * (null, an empty string, zero, WaitOptions.None or false), and each setter and method ignores its
 * arguments and does nothing. Code written against the wait service can therefore start, advance
 * and stop progress without any display appearing and without any state being kept.
 */
using System;

namespace Lanlavik
{
    /// <summary>
    /// Default implementation of IWaitService interface.
    /// Intended for development purpose only.
    /// The effective wait service must however be injected from app host if necessary.
    /// </summary>
    internal class DefaultWaitService : IWaitService
    {
        #region IWaitService Members

        /// <summary>
        /// The setter drops the value, so Status still reads null right after it is assigned; Title
        /// and Position behave the same way.
        /// </summary>
        public object Status
        {
            get { return null; }
            set { }
        }

        public string Title
        {
            get { return string.Empty; }
            set { }
        }

        public int MaximumStep
        {
            get { return 0; }
        }

        public int Position
        {
            get { return 0; }
            set { }
        }

        public WaitOptions Options
        {
            get { return WaitOptions.None; }
        }

        public int Deep
        {
            get { return 0; }
        }

        public bool Active
        {
            get { return false; }
        }

        /// <summary>
        /// Always returns false, so loops that poll for cancellation run to completion.
        /// </summary>
        public bool CheckCancel()
        {
            return false;
        }

        public void DisableCancel()
        {
        }

        public void DisableWaitStatus()
        {
        }

        public void EnableWaitStatus()
        {
        }

        public void Progress(int step)
        {
        }

        public void ProgressOne()
        {
        }

        public void ProgressTo(int step)
        {
        }

        public void ShowWaitStatus()
        {
        }

        public void Start(WaitOptions options, int maximumStep, string title, 
            object firstStatus)
        {
        }

        public void Start(WaitDialogMode displayMode, WaitOptions options, int maximumStep, string title,
            object firstStatus)
        {
        }
        public void Stop()
        {
        }

        #endregion
    }
}
