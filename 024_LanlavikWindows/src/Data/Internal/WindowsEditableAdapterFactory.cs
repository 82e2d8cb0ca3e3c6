/*
 * Builds editable adapters for wrapped objects and chooses the adapter type from the object's
 * type. Primitive entity wrappers get a primitive view, observable collections an observable view,
 * lists a primitive or entity list view depending on the item type, and anything else an entity
 * view. Item adapters are resolved recursively through GetAdapterType. When the UI culture
 * changes, every adapter it holds is asked to refresh its culture-dependent properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data.MetaData;
using Lanlavik.Data;
using Lanlavik.Data.Internal;

namespace Lanlavik.Windows.Data.Internal
{
    using System.Collections.Generic;

    internal class WindowsEditableAdapterFactory : EditableAdapterFactory, IWindowsEditableAdapterFactoryInternal
    {
        private readonly EventHandler _uiCultureChangedEventHandler;

        internal WindowsEditableAdapterFactory()
        {
            _uiCultureChangedEventHandler = new EventHandler(LocalizedResourceManager_UICultureChanged);
            // Subscribing in the constructor ties each factory to the static culture event as soon
            // as it exists.
            LocalizedResourceManager.UICultureChanged += _uiCultureChangedEventHandler;
        }

        private void LocalizedResourceManager_UICultureChanged(object sender, System.EventArgs e)
        {
            // Adapters that do not implement IRaisePropertyChangedObject are skipped.
            foreach (IEditableAdapterBase view in this.Adapters.Values)
            {
                IRaisePropertyChangedObject viewAsRaisePropertyChangedObject = view as IRaisePropertyChangedObject;
                if (viewAsRaisePropertyChangedObject != null)
                    viewAsRaisePropertyChangedObject.RaiseAllDependOnUICulture();
            }
        }

        /// <summary>
        /// Returns the adapter type for the given type.
        /// </summary>
        protected override Type GetDefaultAdapterType(Type wrappedObjectType)
        {
            Type wrappedObjectInterface = wrappedObjectType;

            // The view's type argument is the wrapper's first generic argument.
            if (wrappedObjectInterface.GetInterface(typeof(IPrimitiveEntityInternal).Name) != null)
                return typeof(PrimitiveView<>).MakeGenericType(new Type[] { wrappedObjectType.GetGenericArguments()[0] });

            // IList of T is tried first, then ICollection of T.
            wrappedObjectInterface = wrappedObjectType.GetInterface(typeof(IList<>).Name);
            if (wrappedObjectInterface == null)
            {
                wrappedObjectInterface = wrappedObjectType.GetInterface(typeof(ICollection<>).Name);
            }

            if ((wrappedObjectInterface != null) && (wrappedObjectInterface.IsGenericType == true))
            {
                Type[] collectionTypeParams = wrappedObjectInterface.GetGenericArguments();
                Type itemType = collectionTypeParams[0];

                if (typeof(System.ComponentModel.BindingList<>).MakeGenericType(new Type[] { itemType }).IsAssignableFrom(wrappedObjectType))
                    throw new NotImplementedException("A BindingList is not supported");
                // ObservableCollection also implements IList, so it must be tested before the
                // plain list case to get an observable view.
                if (typeof(ObservableCollection<>).MakeGenericType(new Type[] { itemType }).IsAssignableFrom(wrappedObjectType))
                {
                    return typeof(ObservableView<>).MakeGenericType(new Type[] { GetAdapterType(itemType) });
                }
                else if (typeof(IList<>).MakeGenericType(new Type[] { itemType }).IsAssignableFrom(wrappedObjectType))
                {
                    // Example: List<string> gets SimpleListPrimitive<string>, a list of any other
                    // class gets SimpleListView over that class's adapter.
                    if (itemType.IsPrimitive || itemType.IsEnum
                        || itemType == typeof(Decimal) 
                        || itemType == typeof(String) 
                        || itemType == typeof(Guid) 
                        || itemType == typeof(DateTime) 
                        || itemType == typeof(EntityKey)
                        || (itemType.IsGenericType && itemType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                        return typeof(SimpleListPrimitive<>).MakeGenericType(new Type[] { itemType });
                    else
                        return typeof(SimpleListView<>).MakeGenericType(new Type[] { GetAdapterType(itemType) });
                }
            }

            // Also reached by a collection that is neither an observable collection nor an IList
            // of T.
            return typeof(EntityViewBase<>).MakeGenericType(new Type[] { wrappedObjectType });
        }

        void IWindowsEditableAdapterFactoryInternal.SetState(EditableAdapterFactoryState newState)
        {
            SetState(newState);
        }
    }
}
