/*
 * Descriptor notified through OnChanged of a value change on a view, given its PropertyChangeInfo.
 */
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
  public interface IUpdatablePropertyDescriptor : Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor
  {
    void OnChanged(object view, PropertyChangeInfo propertyChangeInformations);
  }
}
