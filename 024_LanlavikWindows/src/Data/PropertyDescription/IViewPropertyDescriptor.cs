namespace Lanlavik.Windows.Data.PropertyDescription
{
  /// <summary>
  /// Descriptor of a property whose value the view holds itself (not read from its entity).
  /// </summary>
  public interface IViewPropertyDescriptor : Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor
  {
  }
}
