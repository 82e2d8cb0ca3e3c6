/*
 * Builds and caches one DynamicViewMetaData per type description. The public GetFor overloads
 * obtain a description from an entity, or base metadata for the DynamicView and DynamicEntity type
 * pair, and hand both to the private GetFor. On a cache miss it removes DynamicEntity.Name from
 * automatic change notification, then turns each property name into a property info, an input
 * descriptor and a fast descriptor, on the entity side or, for calculated columns, the view side.
 * TryGetInputPropertiesDescriptor picks the descriptor kind from the property info and its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using System.Reflection;
using Lanlavik.Data.Internal;
using Lanlavik.ComponentModel;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data.MetaData;

namespace Lanlavik.Windows.Data.MetaData
{
    internal static class DynamicViewMetaDataRepository
    {
        /// <summary>
        /// Private and only added to, so metadata for a description is built once and kept for the
        /// life of the process.
        /// </summary>
        private static readonly Dictionary<DynamicViewTypeDescription, DynamicViewMetaData>
            _alreadyCreated = new Dictionary<DynamicViewTypeDescription, DynamicViewMetaData>();

        public static DynamicViewMetaData GetFor(DynamicEntity entity, EditableAdapterMetaData metaData)
        {
            var typeDescription = DynamicViewTypeDescription.GetTypeDescription(entity);

            // The supplied metaData is used only on a cache miss; a cached entry is returned as
            // is.
            return GetFor(typeDescription, metaData);
        }

        public static DynamicViewMetaData GetFor(DynamicViewTypeDescription typeDescription)
        {
            // Base metadata comes from the editable adapter repository for the DynamicView and
            // DynamicEntity type pair.
            var baseMetaData = EditableAdapterMetaDataRepository.GetFor(typeof(DynamicView), typeof(DynamicEntity));
            return GetFor(typeDescription, baseMetaData);
        }

        private static DynamicViewMetaData GetFor(DynamicViewTypeDescription typeDescription, EditableAdapterMetaData metaData)
        {
            DynamicViewMetaData rtm;
            if (_alreadyCreated.TryGetValue(typeDescription, out rtm) == false)
            {
                rtm = new DynamicViewMetaData(typeDescription, metaData);

                //Get the property Name of DynamicEntity
                PropertyInfo pi = rtm.AllKnownPropertiesWithAutomaticRaisePropertyChangedEvent.FirstOrDefault(p => p.Name == "Name" && p.DeclaringType == typeof(DynamicEntity));

                //Remove it for the metaData
                rtm.AllKnownPropertiesWithAutomaticRaisePropertyChangedEvent.Remove(pi);

                //Use to raise list of dependencies
                foreach (string propertyName in typeDescription.PropertiesName)
                {
                    // The as cast leaves null for any column that is not calculated, which selects
                    // the entity branch below.
                    var columnDescription = typeDescription.GetColumnDescription(propertyName) as CalculatedValueColumnDescription;
                    Type type = typeDescription.GetPropertyType(propertyName);
                    IEnumerable<Attribute> attributes = typeDescription.GetPropertyAttributes(propertyName);
                    PropertyInfo propertyInfo;

                    if (columnDescription == null)
                    {
                        propertyInfo = new DynamicEntityPropertyInfo(propertyName, type, attributes);
                        rtm.WrappedProperties.Add(propertyName, propertyInfo);

                        var propertyDescriptor = TryGetInputPropertiesDescriptor(propertyInfo);
                        rtm.RegisterInputPropertyDescriptor(propertyDescriptor.Name, (InputPropertyDescriptorBase)propertyDescriptor);

                        var getValue = new Func<object, object>(propertyDescriptor.GetValue);
                        // Read-only properties get no setter delegate.
                        var setValue = propertyInfo.CanWrite ? new Action<object, object>(propertyDescriptor.SetValue) : null;

                        // The fast descriptor reads and writes through the input descriptor
                        // registered just above.
                        rtm.RegisterFastPropertyDescriptorOnWrapped(new FastPropertyDescriptor(propertyInfo, MemberType.Property, getValue, setValue, false));
                    }
                    else
                    {
                        propertyInfo = new DynamicViewCalculatedValuePropertyInfo(propertyName, type, attributes);
                        rtm.WrapperProperties.Add(propertyName, propertyInfo);


                        // Each DependOn attribute lists the calculated property under the name it
                        // depends on.
                        var dependOns = propertyInfo.GetCustomAttributes(typeof(DependOnAttribute), true);
                        foreach (DependOnAttribute dependOn in dependOns)
                        {
                            rtm.AllDependOn.Add(propertyInfo);
                            rtm.AllPropertiesDependOn(dependOn.PropertyName).Add(propertyInfo);
                        }

                        var propertyDescriptor = TryGetInputPropertiesDescriptor(propertyInfo);
                        rtm.RegisterInputPropertyDescriptor(propertyDescriptor.Name, (InputPropertyDescriptorBase)propertyDescriptor);

                        // Unlike the entity branch, values are read through the property info
                        // itself, while writes still go through the input descriptor.
                        var getValue = new Func<object, object>(propertyInfo.GetValue);
                        var setValue = propertyInfo.CanWrite ? new Action<object, object>(propertyDescriptor.SetValue) : null;

                        rtm.RegisterFastPropertyDescriptorOnWrapper(new FastPropertyDescriptor(propertyInfo, MemberType.Property, getValue, setValue, false));
                    }

                    // Every property, plain or calculated, is registered for notifications once
                    // built.
                    rtm.RegisterPropertyForNotifications(propertyInfo, true, true);
                }

                // Mise à jour du cache
                _alreadyCreated.Add(typeDescription, rtm);
            }

            return rtm;
        }

        private static IInputPropertyDescriptorValueInternal TryGetInputPropertiesDescriptor(PropertyInfo propertyInfo)
        {
            InputPropertyDescriptor rtm;

            var dynamicViewProperty = propertyInfo as DynamicViewCalculatedValuePropertyInfo;
            if (dynamicViewProperty != null)
            {
                rtm = new DynamicViewCalculatedValueProperty(dynamicViewProperty);
            }
            else
            {
                // A property info that is not calculated must be a DynamicEntityPropertyInfo; any
                // other type makes this cast throw InvalidCastException.
                var dynamicEntityPropertyInfo = (DynamicEntityPropertyInfo)propertyInfo;

                var propertyType = propertyInfo.PropertyType;
                

                // Any generic IList type has its first type argument read. A
                // DynamicEntity argument gives a list of entities; any other type gives a
                // primitive-list descriptor built for that type.
                if (propertyType.GetInterface("IList") != null && propertyType.IsGenericType)
                {
                    // Only the first type argument is read; List<int> gives int and so a
                    // DynamicEntityListPrimitiveProperty<int>.
                    var innerType = propertyType.GetGenericArguments()[0];
                    if (innerType == typeof(DynamicEntity))
                    {
                        rtm = new DynamicEntityListProperty(dynamicEntityPropertyInfo);
                    }
                    else
                    {
                        var constructed = typeof(DynamicEntityListPrimitiveProperty<>).MakeGenericType(innerType);

                        // The property info is passed to the constructed type's constructor
                        // through reflection.
                        rtm = (InputPropertyDescriptor)Activator.CreateInstance(constructed, dynamicEntityPropertyInfo);
                    }
                }
                else
                {
                    // Non-list or non-generic types land here: DynamicEntity gives a reference
                    // descriptor, anything else such as string a value descriptor.
                    if (propertyType == typeof(DynamicEntity))
                    {
                        rtm = new DynamicEntityReferenceProperty(dynamicEntityPropertyInfo);
                    }
                    else
                    {
                        rtm = new DynamicEntityValueProperty(dynamicEntityPropertyInfo);
                    }
                }
            }

            // Both callers dereference and cast the result at once, so each descriptor built here
            // has to implement IInputPropertyDescriptorValueInternal.
            return rtm as IInputPropertyDescriptorValueInternal;
        }
    }
}
