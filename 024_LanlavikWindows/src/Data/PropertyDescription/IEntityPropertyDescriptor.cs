namespace Lanlavik.Windows.Data.PropertyDescription
{
  /// <summary>
  /// Descriptor of a property the view reads from its entity (the entity type must have a property of that name).
  /// </summary>
  public interface IEntityPropertyDescriptor : Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor
  {
  }
}
