/*
 * Lookup UI levels, with Auto as 0 followed by Local, Lan and Fah.
 */
namespace Lanlavik.Windows.Lookups
{
  public enum LookupUILevel
  {
    Auto = 0,
    Local = 1,
    Lan = 2,
    Fah = 3
  }
}
