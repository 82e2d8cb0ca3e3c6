/*
 * Chooses adapter types for lists of dynamic entities and passes every other type to the Windows
 * adapter factory's rules.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data.Internal
{
    internal class DynamicViewFactory : WindowsEditableAdapterFactory
    {
        protected override Type GetDefaultAdapterType(Type wrappedObjectType)
        {
            Type wrappedObjectInterface = wrappedObjectType;

            // Finds the generic IList interface by its metadata name; List<DynamicEntity> yields
            // DynamicListView<DynamicView>, List<int> yields SimpleListPrimitive<int>.
            wrappedObjectInterface = wrappedObjectType.GetInterface(typeof(IList<>).Name);

            if ((wrappedObjectInterface != null) && (wrappedObjectInterface.IsGenericType == true))
            {
                Type[] collectionTypeParams = wrappedObjectInterface.GetGenericArguments();
                Type itemType = collectionTypeParams[0];

                if (itemType == typeof(DynamicEntity))
                {
                    return typeof(DynamicListView<DynamicView>);
                }
                // Here any other item type, scalar or not, gets a primitive list adapter; types
                // with no IList of T use the base rules.
                if (typeof(IList<>).MakeGenericType(new Type[] { itemType }).IsAssignableFrom(wrappedObjectType))
                {
                    return typeof(SimpleListPrimitive<>).MakeGenericType(itemType);
                }
            }

            return base.GetDefaultAdapterType(wrappedObjectType);
        }
    }
}
