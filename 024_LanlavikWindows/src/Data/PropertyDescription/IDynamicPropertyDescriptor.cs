namespace Lanlavik.Windows.Data.PropertyDescription
{
  /// <summary>
  /// Descriptor of a property described at run time (of a dynamic view): it is not declared on the view's type, and its
  /// value is read and written without knowing its type.
  /// </summary>
  internal interface IDynamicPropertyDescriptor : IInputPropertyDescriptorValueInternal
  {
  }
}
