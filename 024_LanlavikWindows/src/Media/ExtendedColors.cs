using System.Windows.Media;

namespace Lanlavik.Windows.Media
{
    /// <summary>
    /// Brushes of the lists' colour codes: the font colours of a row's kind and the pastel backgrounds that underline
    /// a lookup's item.
    /// </summary>
    public static class ExtendedColors
    {
        public static readonly Brush FontBlue = Create(0x00, 0x00, 0xC0);

        public static readonly Brush FontGreen = Create(0x00, 0x80, 0x00);

        public static readonly Brush FontPurple = Create(0x80, 0x00, 0x80);

        public static readonly Brush UnderlinePastelBlue = Create(0xD6, 0xE6, 0xF8);

        public static readonly Brush UnderlinePastelGreen = Create(0xD8, 0xF0, 0xD8);

        private static Brush Create(byte r, byte g, byte b)
        {
            var brush = new SolidColorBrush(Color.FromRgb(r, g, b));
            brush.Freeze();
            return brush;
        }
    }
}
