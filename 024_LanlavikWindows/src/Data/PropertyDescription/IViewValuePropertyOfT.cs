/*
 * Typed view value property that adds a DefaultValue, the per-view default provider and a settable
 * NeedRaisePropertyChanged flag.
 */
using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IViewValueProperty<TPropertyValue> : IViewValueProperty, IPropertyDefaultValueProvider<TPropertyValue>, IUpdatablePropertyDescriptor<TPropertyValue>
  {
    TPropertyValue DefaultValue { get; }
    bool NeedRaisePropertyChanged { get; set; }
  }
}
