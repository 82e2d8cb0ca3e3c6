/*
 * Extends the editable adapter metadata with the properties of one dynamic type description.
 * Descriptors registered by DynamicViewMetaDataRepository are split by side, plain columns on the
 * wrapped side and calculated columns on the wrapper side, and AllPropertyDescriptors appends both
 * sets to the base list. Typed getters look up input descriptors registered by name, and a
 * name-keyed cache records a per-property BuildView flag.
 */
using System.Collections.Generic;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data.MetaData;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using System.Reflection;
using System.ComponentModel;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.MetaData
{
    internal sealed class DynamicViewMetaData : EditableAdapterMetaData
    {
        private readonly DynamicViewTypeDescription _typeDescription;

        /// <summary>
        /// Descriptors for the plain columns the repository registers, keyed by name.
        /// </summary>
        private readonly Dictionary<string, PropertyDescriptor> DynamicEntityProperties = 
            new Dictionary<string, PropertyDescriptor>();
        /// <summary>
        /// Descriptors for calculated columns, keyed by name; a name may appear here and in the
        /// dictionary above.
        /// </summary>
        private readonly Dictionary<string, PropertyDescriptor> DynamicViewProperties = 
            new Dictionary<string, PropertyDescriptor>();

        /// <summary>
        /// Keyed by property name alone, so two PropertyInfo objects with the same name share one
        /// entry.
        /// </summary>
        private readonly Dictionary<string, bool> _propertiesWithBuildView = new Dictionary<string, bool>();

        internal DynamicViewMetaData(DynamicViewTypeDescription typeDescription, EditableAdapterMetaData metadata)
            : base(metadata)
        {
            _typeDescription = typeDescription;
        }

        public DynamicViewTypeDescription TypeDescription
        {
            get { return _typeDescription; }
        }

        private TTypeDescriptor GetInputPropertyDescriptor<TTypeDescriptor>(string propertyName)
            where TTypeDescriptor : InputPropertyDescriptor
        {
            // Stays null when no descriptor is registered under the name.
            TTypeDescriptor inputPropertyDescriptor = default(TTypeDescriptor);

            InputPropertyDescriptorBase inputPropertyDescriptorBase;

            if (TryGetInputPropertyDescriptor(propertyName, out inputPropertyDescriptorBase))
            {
                // The as cast gives null, not an exception, when the registered descriptor is of
                // another type, so every typed getter below can return null.
                inputPropertyDescriptor = inputPropertyDescriptorBase as TTypeDescriptor;
            }

            return inputPropertyDescriptor;
        }

        public DynamicEntityValueProperty GetDynamicEntityValueProperty(string propertyName)
        {
            return GetInputPropertyDescriptor<DynamicEntityValueProperty>(propertyName);
        }

        public DynamicEntityReferenceProperty GetDynamicEntityReferenceProperty(string propertyName)
        {
            return GetInputPropertyDescriptor<DynamicEntityReferenceProperty>(propertyName);
        }

        public DynamicEntityListProperty GetDynamicEntityListProperty(string propertyName)
        {
            return GetInputPropertyDescriptor<DynamicEntityListProperty>(propertyName);
        }

        public DynamicEntityListPrimitiveProperty<TPrimitive> GetDynamicEntityListPrimitiveProperty<TPrimitive>(string propertyName)
        {
            return GetInputPropertyDescriptor<DynamicEntityListPrimitiveProperty<TPrimitive>>(propertyName);
        }

        #region PropertyDescriptor

        internal void RegisterFastPropertyDescriptorOnWrapped(FastPropertyDescriptor descriptor)
        {
            // A repeated name is ignored, so the first descriptor registered under it wins.
            if (DynamicEntityProperties.ContainsKey(descriptor.Name) == false)
            {
                DynamicEntityProperties.Add(descriptor.Name, descriptor);
                // The name-to-PropertyInfo map is shared with the wrapper side, so a name already
                // mapped from either side keeps its first PropertyInfo.
                if (_propertyInfoByName.ContainsKey(descriptor.Name) == false)
                {
                    _propertyInfoByName[descriptor.Name] = descriptor.PropertyInfo;
                }
            }
        }

        internal void RegisterFastPropertyDescriptorOnWrapper(FastPropertyDescriptor descriptor)
        {
            if (this.DynamicViewProperties.ContainsKey(descriptor.Name) == false)
            {
                DynamicViewProperties.Add(descriptor.Name, descriptor);
                if (_propertyInfoByName.ContainsKey(descriptor.Name) == false)
                {
                    _propertyInfoByName[descriptor.Name] = descriptor.PropertyInfo;
                }
            }
        }

        /// <summary>
        /// Liste des PropertyDescriptors.
        /// </summary>
        public override List<PropertyDescriptor> AllPropertyDescriptors
        {
            get
            {
                // Entity-side descriptors are appended after the base ones and view-side ones
                // last; within each dictionary the order is the dictionary's enumeration order.
                List<PropertyDescriptor> rpdc = base.AllPropertyDescriptors;
                foreach (PropertyDescriptor prop in DynamicEntityProperties.Values)
                {
                    rpdc.Add(prop);
                }
                foreach (PropertyDescriptor prop in DynamicViewProperties.Values)
                {
                    rpdc.Add(prop);
                }
                return rpdc;
            }
        }

        internal bool TryIsBuildViewInCache(PropertyInfo propertyInfo, out bool isBuildView)
        {
            // Returns false when the name was never cached, leaving isBuildView false.
            return _propertiesWithBuildView.TryGetValue(propertyInfo.Name, out isBuildView);
        }

        internal void ExtendedIsBuildViewInCache(PropertyInfo propertyInfo, bool isBuildView)
        {
            // Dictionary.Add throws ArgumentException for a name already cached, so callers should
            // check TryIsBuildViewInCache first.
            _propertiesWithBuildView.Add(propertyInfo.Name, isBuildView);
        }

        #endregion
    }
}
