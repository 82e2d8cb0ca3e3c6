/*
 * Holds a shape fill color, style and curve value, each with a Defined flag raised by its setter.
 * The default constructor chains to (White, Clear, 0) and clears all three flags. Those values are
 * held but reported undefined, so GraphicStyle writes empty ShapeColor, ShapeStyle and ShapeCurve
 * elements for them. The copy constructor copies only the defined parts of its source and keeps
 * the defaults for the rest; a null source gives a default Shape.
 */
using System.Drawing;

namespace Lanlavik.Reporting.Data.ReportDescription.Graphic
{
    public class Shape
    {
        private Color _color;
        private bool _colorDefined;
        private ShapeStyle _style;
        private bool _styleDefined;
        private int _curve;
        private bool _curveDefined;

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


        public ShapeStyle Style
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

        public int Curve
        {
            get
            {
                return _curve;
            }
            set
            {
                _curveDefined = true;
                _curve = value;
            }
        }

        public bool CurveDefined
        {
            get { return _curveDefined; }
        }

        public Shape()
            : this(Color.White, ShapeStyle.Clear, 0)
        {
            _colorDefined = false;
            _styleDefined = false;
            _curveDefined = false;
        }

        public Shape(Shape origin)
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

                if (origin.CurveDefined)
                {
                    Curve = origin.Curve;
                }
            }
        }

        /// <summary>
        /// Every part set here counts as defined, including a curve of 0.
        /// </summary>
        public Shape(Color shapeColor, ShapeStyle shapeStyle, int curve)
        {
            Color = shapeColor;
            _colorDefined = true;
            Style = shapeStyle;
            _styleDefined = true;
            Curve = curve;
            _curveDefined = true;
        }
    }
}
