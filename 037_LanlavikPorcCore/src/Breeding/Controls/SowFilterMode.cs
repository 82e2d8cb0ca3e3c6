/*
 * Two layout directions, vertical or horizontal, for filtering sows.
 */
namespace Lanlavik.Porc.Core.Breeding.Controls
{
    public enum SowFilterMode
    {
        Vertical,
        Horizontal
    }
}
