using System;
using Lanlavik.Data;

namespace Lanlavik.Reporting.Behaviors
{
    /// <summary>
    /// Base of the arguments that the report behaviors pass on: each carries the business result
    /// that its handlers fill and that the caller merges.
    /// </summary>
    public class BehaviorEventArgs : EventArgs
    {
        public BehaviorEventArgs()
        {
            BusinessResult = new BusinessResult();
        }

        public BusinessResult BusinessResult { get; set; }
    }
}
