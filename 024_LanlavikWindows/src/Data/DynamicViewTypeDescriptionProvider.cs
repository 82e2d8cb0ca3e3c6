/*
 * Lets data binding see a view's properties as those listed by its dynamic metadata rather than
 * those declared on its class, and falls back to the ordinary description when no metadata is
 * present.
 */
using System;
using System.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Describes a <see cref="DynamicView"/> by the properties of its dynamic metadata (those of its type description
    /// added to the view's own).
    /// </summary>
    internal sealed class DynamicViewTypeDescriptionProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Falls back to the provider of EntityViewBase&lt;DynamicEntity&gt; for base descriptors.
        /// </summary>
        public DynamicViewTypeDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(EntityViewBase<DynamicEntity>)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor parent = base.GetTypeDescriptor(objectType, instance);
            DynamicView view = instance as DynamicView;
            // A view without metadata, a non-view instance, or a type-level query with a null
            // instance keeps the parent description.
            return view == null || view.DynamicMetaData == null ? parent : new ViewDescriptor(parent, view);
        }

        private sealed class ViewDescriptor : CustomTypeDescriptor
        {
            private readonly DynamicView _view;

            public ViewDescriptor(ICustomTypeDescriptor parent, DynamicView view)
                : base(parent)
            {
                _view = view;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                // Only the metadata's descriptors are returned, and the parent's are not merged
                // in. The array is taken at call time, so it follows the metadata's current list.
                return new PropertyDescriptorCollection(_view.DynamicMetaData.AllPropertyDescriptors.ToArray());
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                // Attribute filters are ignored, and the same full set is returned.
                return GetProperties();
            }
        }
    }
}
