/*
 * Updatable input descriptor that also exposes its ViewPropertyOptions flags.
 */
using Lanlavik.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IViewValueProperty : IUpdatablePropertyDescriptor, IInputPropertyDescriptor 
  {
    ViewPropertyOptions ViewPropertyOptions { get; }
  }
}
