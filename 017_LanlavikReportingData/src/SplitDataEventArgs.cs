/*
 * Event arguments for splitting report data: the base holds an iteration fixed at construction
 * plus a settable context, and the derived type adds a data size, also fixed at construction, and
 * a settable action.
 */
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data
{
    public class SplitDataEventArgs : BehaviorEventArgs
    {
        private readonly Iteration _iteration;

        public SplitDataEventArgs(Iteration iteration)
        {
            _iteration = iteration;
        }

        public Iteration Iteration
        {
            get { return _iteration; }
        }

        public ReportDataContext Context { get; set; }
    }

    public class DataSizeOutEventArgs : SplitDataEventArgs
    {
        private readonly long _dataSize;

        public DataSizeOutEventArgs(Iteration iteration, long reportDataLength)
            : base(iteration)
        {
            _dataSize = reportDataLength;
        }

        public long DataSize
        {
            get { return _dataSize; }
        }

        /// <summary>
        /// Starts at the enum's default value unless something assigns it.
        /// </summary>
        public DataSizeOutAction Action { get; set; }
    }
}
