namespace Lanlavik.Data.MetaData
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using Lanlavik.Data.PropertyDescription;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Property information for a custom calculated value.
    /// </summary>
    internal class DynamicViewCalculatedValuePropertyInfo : PropertyInfo
    {
        /// <summary>
        /// A synthetic read-only property with no backing member. Its value is recomputed on every
        /// GetValue call and nothing is cached.
        /// </summary>
        private readonly string _propertyName;
        private readonly Type _propertyType;
        private readonly IEnumerable<Attribute> _customAttributes;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="propertyName">Name of property.</param>
        /// <param name="propertyType">Type of property.</param>
        /// <param name="attributes">Property attributes.</param>
        public DynamicViewCalculatedValuePropertyInfo(
            string propertyName,
            Type propertyType,
            IEnumerable<Attribute> attributes)
        {
            // The attribute sequence is kept as given and enumerated on every GetCustomAttributes
            // call. Null means the property reports no attributes.
            _propertyName = propertyName;
            _propertyType = propertyType;
            _customAttributes = attributes;
        }

        /// <summary>
        /// Gets the name associated with this member.
        /// </summary>
        /// <value>Name of the property.</value>
        public override string Name
        {
            get
            {
                return _propertyName;
            }
        }

        /// <summary>
        /// Gets the type of property.
        /// </summary>
        /// <value>Type of the property.</value>
        public override Type PropertyType
        {
            get { return _propertyType; }
        }

        /// <summary>
        /// Gets a value indicating whether this property can be read.
        /// </summary>
        /// <value>Always true.</value>
        public override bool CanRead
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this property can set.
        /// </summary>
        /// <value>Always false.</value>
        public override bool CanWrite
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the type (an instance of <see cref="DynamicEntity"/>) that declares this member.
        /// </summary>
        /// <value>Type of the declaring.</value>
        public override Type DeclaringType
        {
            // DeclaringType and ReflectedType both report DynamicEntity, whatever object is later
            // passed to GetValue.
            get { return typeof(DynamicEntity); }
        }

        /// <summary>
        /// Gets an instance (<see cref="DynamicEntity"/> type).
        /// </summary>
        /// <value>Type of the reflected.</value>
        public override Type ReflectedType
        {
            get { return typeof(DynamicEntity); }
        }

        /// <summary>
        /// Returns the property value based on the index (calculated on the fly from the corresponding dynamic view).
        /// </summary>
        /// <param name="obj">The <see cref="DynamicEntity"/> object.</param>
        /// <param name="invokeAttr">The id of attributes.</param>
        /// <param name="binder">A <see cref="Binder"/>.</param>
        /// <param name="index">Optional index values.</param>
        /// <param name="culture">The <see cref="CultureInfo"/>.</param>
        /// <returns>The value.</returns>
        public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
            // obj must be a DynamicView, otherwise this cast throws InvalidCastException.
            // invokeAttr, binder, index and culture are ignored.
            var dynamicView = (DynamicView)obj;
            InputPropertyDescriptorBase propertyView;
            dynamicView.DynamicMetaData.TryGetInputPropertyDescriptor(Name, out propertyView);
            // The descriptor registered under this property's Name must implement
            // ICalculatedValuePropertyDescriptor, otherwise this cast throws.
            var calculatedValuePropertyDescriptor = (ICalculatedValuePropertyDescriptor)propertyView;
            // The calculation receives the whole view, so each read reflects the view's current
            // state.
            var calculatedValue = calculatedValuePropertyDescriptor.OnCalculateValue(dynamicView);
            return calculatedValue;
        }

        /// <summary>
        /// Returns an array of all of this member's custom attributes.
        /// </summary>
        /// <param name="attributeType">The attribute type.</param>
        /// <param name="inherit">false to ignore inherited custom attributes; otherwise, true.</param>
        /// <returns>Returns an array of objects representing all custom attributes of the reflected member.</returns>
        public override object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            // Returns null, not an empty array, when no attributes were supplied.
            if (_customAttributes == null)
            {
                return null;
            }

            // Matching uses IsAssignableFrom, so asking for a base attribute type also returns
            // derived attributes; inherit is ignored. Example: asking for typeof(Attribute)
            // returns every supplied attribute.
            var filteredCustomAttributes = _customAttributes.Where(item => attributeType.IsAssignableFrom(item.GetType()));
            var attributesArray = filteredCustomAttributes.ToArray();

            return attributesArray;
        }

        /// <summary>
        /// Returns an array of all of the member's custom attributes.
        /// </summary>
        /// <param name="inherit">False to ignore inherited custom attributes; otherwise, true.</param>
        /// <returns>Returns an array of objects representing all custom attributes of the reflected member.</returns>
        public override object[] GetCustomAttributes(bool inherit)
        {
            // typeof(object) matches every attribute, so this returns the full list, or null when
            // none were supplied.
            var attributes = GetCustomAttributes(typeof(object), inherit);
            return attributes;
        }

        /// <summary>
        /// Returns true if the attribute type is present in the custom attris.
        /// </summary>
        /// <param name="attributeType">Type of attribute.</param>
        /// <param name="inherit">false to ignore inherited custom attributes.</param>
        /// <returns>True/false according if attribute is defined or not.</returns>
        public override bool IsDefined(Type attributeType, bool inherit)
        {
            return false;
        }

        /// <summary>
        /// Gets the property's <see cref="PropertyAttributes"/> (not supported for this property type).
        /// </summary>
        /// <value>Always throws a <see cref="NotSupportedException"/>.</value>
        public override PropertyAttributes Attributes
        {
            get
            {
                // Consumers that need attribute flags, accessor MethodInfo objects or index
                // parameters cannot use this property; values are read through GetValue.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the property's accessors (not supported).
        /// </summary>
        /// <param name="nonPublic">True if Include non-public methods; otherwise, false.</param>
        /// <returns>Always throws a <see cref="NotSupportedException"/>.</returns>
        public override MethodInfo[] GetAccessors(bool nonPublic)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the property's accessors (not supported).
        /// </summary>
        /// <param name="nonPublic">True if Include non-public methods; otherwise, false.</param>
        /// <returns>Always throws a <see cref="NotSupportedException"/>.</returns>
        public override MethodInfo GetGetMethod(bool nonPublic)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the property's index parameters (not supported for this property type).
        /// </summary>
        /// <returns>Always throws a <see cref="NotSupportedException"/>.</returns>
        public override ParameterInfo[] GetIndexParameters()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the property's accessors (not supported).
        /// </summary>
        /// <param name="nonPublic">True if Include non-public methods; otherwise, false.</param>
        /// <returns>Always throws a <see cref="NotSupportedException"/>.</returns>
        public override MethodInfo GetSetMethod(bool nonPublic)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets the property value (not supported for this property type).
        /// </summary>
        /// <param name="obj">The <see cref="DynamicEntity"/> object.</param>
        /// <param name="value">The value of the property.</param>
        /// <param name="invokeAttr">The id of attributes.</param>
        /// <param name="binder">A <see cref="Binder"/>.</param>
        /// <param name="index">Optional index values.</param>
        /// <param name="culture">The <see cref="CultureInfo"/>.</param>
        public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
            // Writing always throws, consistent with CanWrite being false.
            throw new NotSupportedException();
        }
    }
}
