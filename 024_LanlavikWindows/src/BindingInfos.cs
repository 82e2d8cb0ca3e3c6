using System.Windows;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows
{
    /// <summary>
    /// What a bound element is bound to: the view that owns the bound property, that property's descriptor, and the
    /// element itself.
    /// </summary>
    internal class BindingInfos
    {
        /// <summary>The view (or list view) that owns the bound property.</summary>
        public object ParentView { get; set; }

        /// <summary>The descriptor of the bound property on <see cref="ParentView"/>.</summary>
        public IReadOnlyPropertyDescriptorInternal ParentViewBindedProperty { get; set; }

        /// <summary>The bound element.</summary>
        public FrameworkElement TargetControl { get; set; }
    }
}
