/*
 * Untyped get and set of a descriptor's value on a view, both passed as object.
 */
namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IInputPropertyDescriptorValueInternal : Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor
  {
    object GetValue(object view);
    void SetValue(object view, object value);
  }
}
