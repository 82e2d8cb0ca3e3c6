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

        private readonly Dictionary<string, PropertyInfo> _wrappedProperties = new Dictionary<string, PropertyInfo>();
        private readonly Dictionary<string, PropertyInfo> _wrapperProperties = new Dictionary<string, PropertyInfo>();
        private readonly Dictionary<string, List<PropertyInfo>> _dependOn = new Dictionary<string, List<PropertyInfo>>();
        private readonly List<PropertyInfo> _notifyDependOn = new List<PropertyInfo>();
        private readonly List<PropertyInfo> _allDependOn = new List<PropertyInfo>();
        private List<PropertyInfo> _automaticRaise;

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
        /// The public properties whose changes are raised with the whole object's notifications (those whose
        /// <see cref="NotifyPropertyChangedOptionsAttribute.ImpactedProperties"/> is not false), and those registered
        /// with <see cref="RegisterPropertyForNotifications"/>.
        /// </summary>
        public List<PropertyInfo> AllKnownPropertiesWithNotifyDependOnProperty
        {
            get
            {
                EnsureNotifications();
                return _notifyDependOn;
            }
        }

        /// <summary>
        /// The public properties whose changes are raised by themselves, and those registered with
        /// <see cref="RegisterPropertyForNotifications"/>.
        /// </summary>
        public List<PropertyInfo> AllKnownPropertiesWithAutomaticRaisePropertyChangedEvent
        {
            get
            {
                EnsureNotifications();
                return _automaticRaise;
            }
        }

        /// <summary>
        /// The properties read from the adapted entity (not declared by the type), by name.
        /// </summary>
        public Dictionary<string, PropertyInfo> WrappedProperties
        {
            get { return _wrappedProperties; }
        }

        /// <summary>
        /// The properties the adapter adds to its entity's (not declared by the type), by name.
        /// </summary>
        public Dictionary<string, PropertyInfo> WrapperProperties
        {
            get { return _wrapperProperties; }
        }

        /// <summary>
        /// The properties that depend on others (<see cref="DependOnAttribute"/>).
        /// </summary>
        public List<PropertyInfo> AllDependOn
        {
            get
            {
                EnsureNotifications();
                return _allDependOn;
            }
        }

        /// <summary>
        /// The properties depending on <paramref name="propertyName"/> (a list kept by the metadata: adding to it
        /// registers a dependency).
        /// </summary>
        public List<PropertyInfo> AllPropertiesDependOn(string propertyName)
        {
            EnsureNotifications();
            List<PropertyInfo> properties;
            if (!_dependOn.TryGetValue(propertyName, out properties))
            {
                properties = new List<PropertyInfo>();
                _dependOn.Add(propertyName, properties);
            }
            return properties;
        }

        /// <summary>
        /// Registers <paramref name="property"/>: its changes are raised by themselves if
        /// <paramref name="automaticRaise"/>, with the whole object's if <paramref name="notifyDependOn"/>.
        /// </summary>
        public void RegisterPropertyForNotifications(PropertyInfo property, bool automaticRaise, bool notifyDependOn)
        {
            if (property == null)
                throw new ArgumentNullException("property");
            EnsureNotifications();
            if (automaticRaise && !_automaticRaise.Contains(property))
                _automaticRaise.Add(property);
            if (notifyDependOn && !_notifyDependOn.Contains(property))
                _notifyDependOn.Add(property);
            lock (_propertyInfoByName)
            {
                if (!_propertyInfoByName.ContainsKey(property.Name))
                    _propertyInfoByName[property.Name] = property;
            }
        }

        private void EnsureNotifications()
        {
            if (_automaticRaise != null)
                return;
            List<PropertyInfo> automaticRaise = new List<PropertyInfo>();
            if (_type != null)
            {
                foreach (PropertyInfo property in _type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (property.GetIndexParameters().Length > 0)
                        continue;
                    automaticRaise.Add(property);
                    NotifyPropertyChangedOptionsAttribute options = (NotifyPropertyChangedOptionsAttribute)Attribute.GetCustomAttribute(property, typeof(NotifyPropertyChangedOptionsAttribute), true);
                    if (options == null || options.ImpactedProperties)
                        _notifyDependOn.Add(property);
                    bool dependsOnSome = false;
                    foreach (DependOnAttribute dependOn in property.GetCustomAttributes(typeof(DependOnAttribute), true))
                    {
                        foreach (string source in dependOn.PropertyNames)
                        {
                            List<PropertyInfo> dependents;
                            if (!_dependOn.TryGetValue(source, out dependents))
                            {
                                dependents = new List<PropertyInfo>();
                                _dependOn.Add(source, dependents);
                            }
                            if (!dependents.Contains(property))
                                dependents.Add(property);
                            dependsOnSome = true;
                        }
                    }
                    if (dependsOnSome)
                        _allDependOn.Add(property);
                }
            }
            _automaticRaise = automaticRaise;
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
