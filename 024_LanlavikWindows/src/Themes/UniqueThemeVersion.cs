/*
 * Version of the unique theme, V1 as 0 or V2 as 1.
 */
namespace Lanlavik.Windows.Themes
{
  public enum UniqueThemeVersion
  {
    V1,
    V2
  }
}
