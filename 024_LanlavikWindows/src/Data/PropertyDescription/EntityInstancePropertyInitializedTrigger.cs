/*
 * Tells whether an entity instance property was initialized by a Load or a Cancel.
 */
namespace Lanlavik.Windows.Data.PropertyDescription
{
  public enum EntityInstancePropertyInitializedTrigger
  {
    Load = 0,
    Cancel = 1
  }
}
