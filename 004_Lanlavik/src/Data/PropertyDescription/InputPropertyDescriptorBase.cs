using System;

namespace Lanlavik.Data.PropertyDescription
{
    /// <summary>
    /// A property declared on an adapter type: its owner type, name and value type.
    /// </summary>
    public abstract class InputPropertyDescriptorBase : IInputPropertyDescriptor
    {
        private readonly Type _ownerType;
        private readonly string _name;
        private readonly Type _propertyType;

        /// <summary>
        /// The property <paramref name="name"/> of <paramref name="ownerType"/>, holding <paramref name="propertyType"/> values.
        /// </summary>
        protected InputPropertyDescriptorBase(Type ownerType, string name, Type propertyType)
        {
            if (ownerType == null)
                throw new ArgumentNullException("ownerType");
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");
            _ownerType = ownerType;
            _name = name;
            _propertyType = propertyType;
        }

        /// <summary>
        /// The type declaring the property.
        /// </summary>
        public Type OwnerType
        {
            get { return _ownerType; }
        }

        /// <summary>
        /// The property name.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// The type of the property's values.
        /// </summary>
        public Type PropertyType
        {
            get { return _propertyType; }
        }

        /// <summary>
        /// The name.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
    }
}
