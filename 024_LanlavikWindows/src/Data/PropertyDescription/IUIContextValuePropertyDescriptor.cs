/*
 * Updatable descriptor whose OnChanging takes current and proposed values as object and returns a
 * PropertyChangingResult.
 */
namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IUIContextValuePropertyDescriptor: IUpdatablePropertyDescriptor, Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor
  {
    PropertyChangingResult OnChanging(object view, object currentValue, object proposedValue);
  }
}
