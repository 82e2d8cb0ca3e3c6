using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.Internal
{
    /// <summary>
    ///     Contains the property change information: property name, the old value, and the current value 
    /// </summary>
    public class PropertyChangeInfo
    {
        /// <summary>
        ///     Initializes a new instance of <see cref="PropertyChangeInfo"/> class.
        /// </summary>
        /// <param name="propertyDescriptor">The property which value is changed.</param>
        /// <param name="oldValue">The property value before the change.</param>
        /// <param name="currentValue">The property value after the change.</param>
        internal PropertyChangeInfo(IUpdatablePropertyDescriptor propertyDescriptor, object oldValue, object currentValue)
            : this(propertyDescriptor.Name, oldValue, currentValue)
        {
            // The chained constructor has already taken the name from the descriptor. This
            // constructor only adds the descriptor reference.
            _propertyDescriptor = propertyDescriptor;
        }

        /// <summary>
        ///     Initializes a new instance of <see cref="PropertyChangeInfo"/> class.
        /// </summary>
        /// <param name="propertyName">The name of the property which value is changed.</param>
        /// <param name="oldValue">The property value before the change.</param>
        /// <param name="currentValue">The property value after the change.</param>
        internal PropertyChangeInfo(string propertyName, object oldValue, object currentValue)
        {
            _propertyName = propertyName;
            _oldValue = oldValue;
            _currentValue = currentValue;
        }

        private readonly IUpdatablePropertyDescriptor _propertyDescriptor;
        /// <summary>
        ///     The property which value is changed.
        /// </summary>
        public IUpdatablePropertyDescriptor PropertyDescriptor
        {
            get
            {
                return _propertyDescriptor;
            }
        }
        
        private readonly string _propertyName;
        /// <summary>
        ///     The name of the property which value is changed.
        /// </summary>
        public string PropertyName
        {
            get
            {
                return _propertyName;
            }
        }

        private readonly object _currentValue;
        /// <summary>
        ///     The value of the property after the modification.
        /// </summary>
        public object CurrentValue
        {
            get
            {
                return _currentValue;
            }
        }

        private readonly object _oldValue;
        /// <summary>
        ///     The value of the property before the modification.
        /// </summary>
        public object OldValue
        {
            get
            {
                return _oldValue;
            }
        }
    }
}
