/*
 * Holds a line color and style, each with a flag raised by its setter and read through
 * ColorDefined and StyleDefined. The default constructor chains to (Black, Solid) and then clears
 * both flags. A new Line therefore holds black and solid values but reports them as undefined. The
 * copy constructor starts from those defaults and copies only what the source had defined; a null
 * source gives the defaults.
 */
using System.Drawing;

namespace Lanlavik.Reporting.Data.ReportDescription.Graphic
{
    public class Line
    {
        private Color _color;
        private bool _colorDefined;
        private LineStyle _style;
        private bool _styleDefined;

        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _colorDefined = true;
                _color = value;
            }
        }

        public bool ColorDefined
        {
            get { return _colorDefined; }
        }

        public LineStyle Style
        {
            get
            {
                return _style;
            }
            set
            {
                _styleDefined = true;
                _style = value;
            }
        }

        public bool StyleDefined
        {
            get { return _styleDefined; }
        }

        public Line()
            : this(Color.Black, LineStyle.Solid)
        {
            _colorDefined = false;
            _styleDefined = false;
        }

        public Line(Line origin)
            : this()
        {
            if (origin != null)
            {
                if (origin.ColorDefined)
                {
                    Color = origin.Color;
                }

                if (origin.StyleDefined)
                {
                    Style = origin.Style;
                }
            }
        }


        /// <summary>
        /// The setters already mark both parts defined, and the explicit flag assignments keep them
        /// so.
        /// </summary>
        public Line(Color color, LineStyle style)
        {
            Color = color;
            _colorDefined = true;
            Style = style;
            _styleDefined = true;
        }
    }
}
