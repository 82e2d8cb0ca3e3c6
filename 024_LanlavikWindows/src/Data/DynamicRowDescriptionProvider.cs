/*
 * Supplies the component-model description of row objects, so that data binding sees each cell of
 * a row as its own property alongside the row's ordinary ones. A row descriptor is built per
 * instance, and its property list is rebuilt from the row's cells on every query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Describes a <see cref="DynamicRow"/> by its header and its cells: the properties of a row are its header, then
    /// for each cell its value and its overridden rights, then those of its type.
    /// </summary>
    internal sealed class DynamicRowDescriptionProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Chains to the provider registered for BindableObjectBase, so the base descriptors for
        /// rows and for every other instance come from that provider.
        /// </summary>
        public DynamicRowDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(BindableObjectBase)))
        {
        }

        /// <summary>
        /// Type-level queries pass a null instance and get the parent descriptor unchanged, as does
        /// any instance that is not a DynamicRow.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor parent = base.GetTypeDescriptor(objectType, instance);
            DynamicRow row = instance as DynamicRow;
            return row == null ? parent : new RowDescriptor(parent, row);
        }

        private sealed class RowDescriptor : CustomTypeDescriptor
        {
            private readonly DynamicRow _row;

            public RowDescriptor(ICustomTypeDescriptor parent, DynamicRow row)
                : base(parent)
            {
                _row = row;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                // A fresh list is built on each call, so cells added or removed since the last
                // call are reflected.
                List<PropertyDescriptor> properties = new List<PropertyDescriptor> { new DynamicHeaderPropertyDescriptor() };
                foreach (IDynamicCellBase cell in _row.Cells)
                {
                    properties.Add(cell.Property);
                    properties.Add(cell.CellOverrideRightTypeProperty);
                }
                foreach (PropertyDescriptor property in base.GetProperties())
                {
                    properties.Add(property);
                }
                return new PropertyDescriptorCollection(properties.ToArray());
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                // The attribute filter is ignored: every property is returned, whatever attributes
                // are asked for.
                return GetProperties();
            }
        }
    }
}
