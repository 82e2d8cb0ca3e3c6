/*
 * Property-descriptor event data that adds the value the property held before the change. The
 * descriptor, the view and the current value are kept by the base class.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    public class UpdatablePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue> : InputPropertyDescriptorEventArgs<TEntity, TEntityView, TPropertyValue>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        private readonly TPropertyValue _oldValue;

        /// <summary>
        /// currentValue is passed to the base class, while oldValue is stored here unchanged and
        /// read back through OldValue.
        /// </summary>
        public UpdatablePropertyChangedEventArgs(InputPropertyDescriptor<TEntity, TEntityView, TPropertyValue> property, TEntityView entityView, TPropertyValue currentValue, TPropertyValue oldValue) :
            base(property, entityView, currentValue)
        {
            _oldValue = oldValue;
        }

        public TPropertyValue OldValue
        {
            get
            {
                return _oldValue;
            }
        }
    }
}
