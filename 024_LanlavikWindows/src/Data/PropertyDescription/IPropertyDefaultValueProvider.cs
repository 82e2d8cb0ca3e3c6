/*
 * Supplies a property's default value for a given view, along with the
 * DefaultValueIsImmutableForOneView flag.
 */
namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IPropertyDefaultValueProvider<TPropertyValue> : Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor
  {
    TPropertyValue GetDefaultValue(object view);
    bool DefaultValueIsImmutableForOneView { get; }
  }
}
