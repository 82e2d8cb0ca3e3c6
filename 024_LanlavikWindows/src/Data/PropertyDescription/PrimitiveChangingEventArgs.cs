using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised before an item of a list of primitive values changes: <see cref="CancelValue"/> keeps the current value.
    /// </summary>
    public class PrimitiveChangingEventArgs<TPrimitive> : WeakEventArgs
    {
        /// <summary>
        /// The item <paramref name="entityView"/> goes from <paramref name="currentValue"/> to <paramref name="proposedValue"/>;
        /// <paramref name="businessResult"/> takes the faults found.
        /// </summary>
        public PrimitiveChangingEventArgs(PrimitiveView<TPrimitive> entityView, TPrimitive currentValue, TPrimitive proposedValue, BusinessResult businessResult)
        {
            EntityView = entityView;
            CurrentValue = currentValue;
            ProposedValue = proposedValue;
            BusinessResult = businessResult;
        }

        /// <summary>
        /// The changing item.
        /// </summary>
        public PrimitiveView<TPrimitive> EntityView { get; private set; }

        /// <summary>
        /// The value before the change.
        /// </summary>
        public TPrimitive CurrentValue { get; private set; }

        /// <summary>
        /// The proposed value.
        /// </summary>
        public TPrimitive ProposedValue { get; private set; }

        /// <summary>
        /// True to keep the current value.
        /// </summary>
        public bool CancelValue { get; set; }

        /// <summary>
        /// The faults found on the proposed value.
        /// </summary>
        public BusinessResult BusinessResult { get; private set; }
    }
}
