using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Lanlavik.Data.PropertyDescription;

namespace Lanlavik.Data.MetaData
{
    /// <summary>
    /// What is known of an adapter type: the property descriptors declared for it (by name) and its properties.
    /// </summary>
    public class EditableAdapterMetaData
    {
        private readonly Type _type;
        private readonly Dictionary<string, InputPropertyDescriptorBase> _inputPropertiesDescriptor;

        /// <summary>
        /// The properties found by name (filled as they are asked for).
        /// </summary>
        internal readonly Dictionary<string, PropertyInfo> _propertyInfoByName;

        /// <summary>
        /// Metadata of <paramref name="type"/>.
        /// </summary>
        internal EditableAdapterMetaData(Type type)
        {
            _type = type;
            _inputPropertiesDescriptor = new Dictionary<string, InputPropertyDescriptorBase>();
            _propertyInfoByName = new Dictionary<string, PropertyInfo>();
        }

        /// <summary>
        /// Metadata extending <paramref name="metaData"/>: it starts with its descriptors and properties.
        /// </summary>
        protected EditableAdapterMetaData(EditableAdapterMetaData metaData)
        {
            if (metaData == null)
                throw new ArgumentNullException("metaData");
            _type = metaData._type;
            _inputPropertiesDescriptor = new Dictionary<string, InputPropertyDescriptorBase>(metaData._inputPropertiesDescriptor);
            _propertyInfoByName = new Dictionary<string, PropertyInfo>(metaData._propertyInfoByName);
        }

        /// <summary>
        /// The described type.
        /// </summary>
        public Type Type
        {
            get { return _type; }
        }

        /// <summary>
        /// The property descriptors declared for the type, by property name.
        /// </summary>
        public Dictionary<string, InputPropertyDescriptorBase> InputPropertiesDescriptor
        {
            get { return _inputPropertiesDescriptor; }
        }

        /// <summary>
        /// The descriptor declared under <paramref name="name"/>.
        /// </summary>
        public bool TryGetInputPropertyDescriptor(string name, out InputPropertyDescriptorBase descriptor)
        {
            lock (_inputPropertiesDescriptor)
            {
                return _inputPropertiesDescriptor.TryGetValue(name, out descriptor);
            }
        }

        /// <summary>
        /// Declares <paramref name="descriptor"/> under <paramref name="name"/> (the latest wins).
        /// </summary>
        public void RegisterInputPropertyDescriptor(string name, InputPropertyDescriptorBase descriptor)
        {
            lock (_inputPropertiesDescriptor)
            {
                _inputPropertiesDescriptor[name] = descriptor;
            }
        }

        /// <summary>
        /// The property <paramref name="name"/> of the type, found through <paramref name="complementary"/>.
        /// </summary>
        internal PropertyInfo GetPropertyInfo(string name, TypeMetaDataRepositoryComplementary complementary)
        {
            PropertyInfo info;
            lock (_propertyInfoByName)
            {
                if (!_propertyInfoByName.TryGetValue(name, out info))
                {
                    info = (complementary ?? new TypeMetaDataRepositoryComplementary()).GetPropertyInfo(_type, name);
                    _propertyInfoByName[name] = info;
                }
            }
            return info;
        }

        /// <summary>
        /// The public properties of the type whose changes are raised with the whole object's notifications (those
        /// whose <see cref="NotifyPropertyChangedOptionsAttribute.ImpactedProperties"/> is not false).
        /// </summary>
        public IEnumerable<PropertyInfo> AllKnownPropertiesWithNotifyDependOnProperty
        {
            get
            {
                if (_type == null)
                    yield break;
                foreach (PropertyInfo property in _type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    NotifyPropertyChangedOptionsAttribute options = (NotifyPropertyChangedOptionsAttribute)Attribute.GetCustomAttribute(property, typeof(NotifyPropertyChangedOptionsAttribute), true);
                    if (options == null || options.ImpactedProperties)
                        yield return property;
                }
            }
        }

        /// <summary>
        /// The property descriptors of the type (a new list each time).
        /// </summary>
        public virtual List<PropertyDescriptor> AllPropertyDescriptors
        {
            get
            {
                List<PropertyDescriptor> result = new List<PropertyDescriptor>();
                if (_type != null)
                {
                    foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(_type))
                        result.Add(property);
                }
                return result;
            }
        }
    }
}
