/*
 * A lookup manager that can be shown, returning a DialogResult, and closed.
 */
namespace Lanlavik.Windows.Lookups
{
  public interface IDisplayableLookupManager
  {
    DialogResult Show();
    void Close();
  }
}
