/*
 * Input descriptor whose value OnCalculateValue computes from the view passed in.
 */
namespace Lanlavik.Windows.Data.PropertyDescription
{
  public interface ICalculatedValuePropertyDescriptor : Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor
  {
    object OnCalculateValue(object view);
  }
}
