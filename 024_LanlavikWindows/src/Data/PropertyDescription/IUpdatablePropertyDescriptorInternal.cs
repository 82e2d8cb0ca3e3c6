/*
 * Typed internal updatable descriptor. OnChanging receives current and proposed TPropertyValue and
 * returns a PropertyChangingResult. ChangeNotificationOnSameValueIsSupported flags whether
 * same-value changes are notified.
 */
namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IUpdatablePropertyDescriptorInternal<TPropertyValue> : IUpdatablePropertyDescriptor<TPropertyValue>, IUpdatablePropertyDescriptor, IInputPropertyDescriptor<TPropertyValue>
  {
    bool ChangeNotificationOnSameValueIsSupported { get; }
    PropertyChangingResult OnChanging(object view, TPropertyValue currentValue, TPropertyValue proposedValue);
  }
}
