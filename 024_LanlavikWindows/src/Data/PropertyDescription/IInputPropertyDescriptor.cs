/*
 * Typed input descriptor that reads and writes a TPropertyValue on a view passed as object, and
 * can raise the property on it.
 */
namespace Lanlavik.Windows.Data.PropertyDescription
{
  public interface IInputPropertyDescriptor<TPropertyValue> : Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor
  {
    TPropertyValue GetValue(object view);
    void SetValue(object view, TPropertyValue value);
    void RaiseProperty(object view);
  }
}
