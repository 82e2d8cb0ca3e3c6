using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised once an item of a list of primitive values changed.
    /// </summary>
    public class PrimitiveChangedEventArgs<TPrimitive> : WeakEventArgs
    {
        /// <summary>
        /// The item <paramref name="entityView"/> now holds <paramref name="currentValue"/>.
        /// </summary>
        public PrimitiveChangedEventArgs(PrimitiveView<TPrimitive> entityView, TPrimitive currentValue)
        {
            EntityView = entityView;
            CurrentValue = currentValue;
        }

        /// <summary>
        /// The changed item.
        /// </summary>
        public PrimitiveView<TPrimitive> EntityView { get; private set; }

        /// <summary>
        /// The new value.
        /// </summary>
        public TPrimitive CurrentValue { get; private set; }
    }
}
