/*
 * Line styles numbered 0 to 10, from None through dotted and dashed patterns to Solid.
 */
namespace Lanlavik.Windows.Media
{
  /// <summary>
  /// Style de trait.
  /// </summary>
  public enum LineStyle
  {
    None = 0,
    Dot = 1,
    DotSmall = 2,
    DashSmall = 3,
    DashMedium = 4,
    DashDotDotDot = 5,
    DashDotDot = 6,
    DashDot = 7,
    Dash = 8,
    DashLarge = 9,
    Solid = 10
  }
}
