namespace Lanlavik.Windows.Data.PropertyDescription
{
  /// <summary>
  /// A property of a view whose typed value can be changed.
  /// </summary>
  public interface IUpdatablePropertyDescriptor<TPropertyValue> : IUpdatablePropertyDescriptor, IInputPropertyDescriptor<TPropertyValue>
  {
  }
}
