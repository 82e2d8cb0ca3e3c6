using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls.Gauges
{
    /// <summary>
    /// A coloured range of a gauge's scale: from <see cref="StartValue"/> to <see cref="EndValue"/>, its width growing
    /// from <see cref="StartWidth"/> to <see cref="EndWidth"/> (fractions of the scale's radius).
    /// </summary>
    public class RangeDescription
    {
        public double StartValue { get; set; }

        public double EndValue { get; set; }

        public double StartWidth { get; set; }

        public double EndWidth { get; set; }

        public Thickness BorderThickness { get; set; }

        public Brush BorderBrush { get; set; }

        public bool ShadowEnabled { get; set; }

        public Brush Background { get; set; }
    }

    /// <summary>
    /// The ranges of a gauge's scale, in order.
    /// </summary>
    public class RangeDescriptions : List<RangeDescription>
    {
    }
}
