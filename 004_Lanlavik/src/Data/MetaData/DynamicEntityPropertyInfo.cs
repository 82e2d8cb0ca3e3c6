/*
 * Exposes one named value of a DynamicEntity through the PropertyInfo reflection API, so code that
 * reads and writes properties by reflection can also work on entities whose properties are known
 * only at run time. The name, type and attributes are fixed at construction. GetValue and SetValue
 * pass that name to the entity's own GetValue and SetValue. The attribute queries answer from the
 * stored list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Data.MetaData
{
    /// <summary>
    /// A property described at run time of a <see cref="DynamicEntity"/>: its value is the entity's value of that name.
    /// </summary>
    internal class DynamicEntityPropertyInfo : PropertyInfo
    {
        /// <summary>
        /// Key passed to the entity on every read and write, and the value returned as Name.
        /// </summary>
        private readonly string _propertyName;
        private readonly Type _propertyType;
        /// <summary>
        /// Never null after construction, so the attribute queries can enumerate it without a
        /// check.
        /// </summary>
        private readonly IEnumerable<Attribute> _customAttributes;

        /// <summary>
        /// The property <paramref name="propertyName"/> of type <paramref name="propertyType"/>, with
        /// <paramref name="attributes"/> (or none).
        /// </summary>
        public DynamicEntityPropertyInfo(string propertyName, Type propertyType, IEnumerable<Attribute> attributes)
        {
            _propertyName = propertyName;
            _propertyType = propertyType;
            _customAttributes = attributes ?? Enumerable.Empty<Attribute>();
        }

        public override string Name
        {
            get { return _propertyName; }
        }

        public override Type PropertyType
        {
            get { return _propertyType; }
        }

        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override Type DeclaringType
        {
            // DeclaringType and ReflectedType both report DynamicEntity for every instance,
            // whatever its name.
            get { return typeof(DynamicEntity); }
        }

        public override Type ReflectedType
        {
            get { return typeof(DynamicEntity); }
        }

        /// <summary>
        /// The value of the property in the entity <paramref name="obj"/>.
        /// </summary>
        public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
            // obj must be a DynamicEntity, or the cast throws. The binding flags, binder, index
            // and culture are ignored here and in SetValue.
            return ((DynamicEntity)obj).GetValue(_propertyName);
        }

        /// <summary>
        /// Sets the value of the property in the entity <paramref name="obj"/>.
        /// </summary>
        public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
            ((DynamicEntity)obj).SetValue(_propertyName, value);
        }

        public override object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            // IsAssignableFrom makes a query for a base attribute type also return attributes
            // derived from it. For example, asking for Attribute returns the whole list. inherit
            // is ignored here and in IsDefined.
            return _customAttributes.Where(attribute => attributeType.IsAssignableFrom(attribute.GetType())).ToArray();
        }

        public override object[] GetCustomAttributes(bool inherit)
        {
            return _customAttributes.Cast<object>().ToArray();
        }

        public override bool IsDefined(Type attributeType, bool inherit)
        {
            return _customAttributes.Any(attribute => attributeType.IsAssignableFrom(attribute.GetType()));
        }

        public override PropertyAttributes Attributes
        {
            get { return PropertyAttributes.None; }
        }

        public override MethodInfo[] GetAccessors(bool nonPublic)
        {
            // There are no accessor methods: GetAccessors is empty and the get and set methods are
            // null, so values are reachable only through GetValue and SetValue.
            return new MethodInfo[0];
        }

        public override MethodInfo GetGetMethod(bool nonPublic)
        {
            return null;
        }

        public override MethodInfo GetSetMethod(bool nonPublic)
        {
            return null;
        }

        public override ParameterInfo[] GetIndexParameters()
        {
            // The property has no index parameters, which matches GetValue and SetValue ignoring
            // their index argument.
            return new ParameterInfo[0];
        }
    }
}
