namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// The window the secondary panel of an <see cref="ItemsSwapper"/> floats in (floating panel mode).
    /// </summary>
    public class FloatingHost : AllRenderedWindow
    {
    }
}
