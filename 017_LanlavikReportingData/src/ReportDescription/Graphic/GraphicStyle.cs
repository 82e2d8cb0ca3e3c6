/*
 * Describes a named graphic style made of a Line, a Shape and four font settings, each setting
 * paired with a flag recording whether it was ever assigned. The public setters raise the flags.
 * Every other constructor first runs the (id, label) form, which sets defaults with all flags
 * false, then applies its arguments through setters or copy constructors. SerializeXmlItem turns
 * the enums into text, then writes one GraphicStyle element whose children are always present but
 * hold values only for defined settings. Line and Shape arguments are copied, so the style does
 * not share them with the caller.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;

using Lanlavik.Reporting.Data.IO.ReportData;

namespace Lanlavik.Reporting.Data.ReportDescription.Graphic
{
    public class GraphicStyle : DisposableBase, IReportDataWriterItem
    {
    
    
        private readonly string _id;
        private readonly string _label;
        private readonly Line _line;
        private readonly Shape _shape;
        /// <summary>
        /// Each font value has its own Defined flag; the value is written only when that flag is
        /// true.
        /// </summary>
        private string _fontName;
        private bool _fontNameDefined;
        private float _fontSize;
        private bool _fontSizeDefined;
        private Color _fontColor;
        private bool _fontColorDefined;
        private FontStyle _fontStyle;
        private bool _fontStyleDefined;
        
        public string Label 
        { 
        get{return _label;}
        }

        public Line Line
        {
            get { return _line; }
        }

        public Shape Shape
        {
            get { return _shape; }
        }



        public string FontName
        {
            get
            {
                return _fontName;
            }
            set
            {
                _fontNameDefined = true;
                _fontName = value;
            }
        }


        public bool FontNameDefined
        {
            get { return _fontNameDefined; }
        }

        public float FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                _fontSizeDefined = true;               
                _fontSize = value;
            }
        }

        public bool FontSizeDefined
        {
            get { return _fontSizeDefined; }
        }

     
        public Color FontColor              
        {
            get
            {
                return _fontColor;
            }
            set
            {
                _fontColorDefined = true;
                _fontColor = value;
            }
        }

        public bool FontColorDefined
        {
            get { return _fontColorDefined; }
        }

       

        public FontStyle FontStyle
        {
            get
            {
                return _fontStyle;
            }
            set
            {
                _fontStyleDefined = true;
                _fontStyle = value;
            }
        }

        public bool FontStyleDefined
        {
            get { return _fontStyleDefined; }
        }

        /// <summary>
        /// Defaults are an empty font name, size -1, black and regular, with every Defined flag
        /// false, so none of them is serialized until it is set.
        /// </summary>
        public GraphicStyle(string id, string label)
        {
            _id = id;
            _label = label;

            _line = new Line();

            _shape = new Shape();

            _fontName = string.Empty;
            _fontNameDefined = false;

            _fontSize = -1;
            _fontSizeDefined = false;

            _fontColor = Color.Black;
            _fontColorDefined = false;

            _fontStyle= FontStyle.Regular;
            _fontStyleDefined = false;
        }

        /// <summary>
        /// FontName is marked defined even when fontName is null or empty; the color is marked
        /// defined only when fontColor has a value.
        /// </summary>
        public GraphicStyle(string id, string label, string fontName, Color? fontColor)
            : this(id, label)
        {
            FontName = fontName;
            if (fontColor.HasValue)
            {
                FontColor = fontColor.Value;
            }
        }

        /// <summary>
        /// A constructor may reassign the readonly _line and _shape. The copy constructors keep
        /// only the parts the source had defined, and a null argument leaves the defaults set by
        /// this(id, label).
        /// </summary>
        public GraphicStyle(string id, string label, Line line, Shape shape)
            : this(id, label)
        {
            if (line != null)
            {
                _line = new Line(line);
            }

            if (shape != null)
            {
                _shape = new Shape(shape);
            }
        }

        /// <summary>
        /// Same as the previous constructor, plus FontName, which is marked defined whatever its
        /// value.
        /// </summary>
        public GraphicStyle(string id, string label, Line line, Shape shape, string fontName)
            : this(id, label)
        {
            if (line != null)
            {
                _line = new Line(line);
            }

            if (shape != null)
            {
                _shape = new Shape(shape);
            }

            FontName = fontName;
        }

        public string Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Enum.Format with "g" gives the member name; for the flags enum FontStyle, Bold | Italic
        /// gives "Bold, Italic". If formatting throws, a prefixed ToString text such as LineStyle_
        /// followed by the value is used instead.
        /// </summary>
        public void SerializeXmlItem(XmlWriter writer)
        {
            string lineStyle = string.Empty;
            try
            {
                lineStyle = Enum.Format(typeof(LineStyle), Line.Style, "g");
            }
            catch (ArgumentNullException)
            {
                // Try to get a default format
                lineStyle = string.Format(CultureInfo.InvariantCulture, "LineStyle_{0}", Line.Style.ToString());
            }
            catch (ArgumentException)
            {
                // Try to get a default format
                lineStyle = string.Format(CultureInfo.InvariantCulture, "LineStyle_{0}", Line.Style.ToString());
            }
            catch (FormatException)
            {
                // Try to get a default format
                lineStyle = string.Format(CultureInfo.InvariantCulture, "LineStyle_{0}", Line.Style.ToString());
            }

            string shapeStyle = string.Empty;
            try
            {
                shapeStyle = Enum.Format(typeof(ShapeStyle), Shape.Style, "g");
            }
            catch (ArgumentNullException)
            {
                // Try to get a default format
                shapeStyle = string.Format(CultureInfo.InvariantCulture, "ShapeStyle_{0}", Shape.Style.ToString());
            }
            catch (ArgumentException)
            {
                // Try to get a default format
                shapeStyle = string.Format(CultureInfo.InvariantCulture, "ShapeStyle_{0}", Shape.Style.ToString());
            }
            catch (FormatException)
            {
                // Try to get a default format
                shapeStyle = string.Format(CultureInfo.InvariantCulture, "ShapeStyle_{0}", Shape.Style.ToString());
            }


            string fontStyle = string.Empty;
            try
            {
                // fontStyle stays empty unless the style was set, which matches the empty Style
                // attribute written later.
                if (FontStyleDefined)
                {
                    fontStyle = Enum.Format(typeof(FontStyle), FontStyle, "g");
                }
            }
            catch (ArgumentNullException)
            {
                // Try to get a default format
                fontStyle = string.Format(CultureInfo.InvariantCulture, "FontStyle_{0}", FontStyle.ToString());
            }
            catch (ArgumentException)
            {
                // Try to get a default format
                fontStyle = string.Format(CultureInfo.InvariantCulture, "FontStyle_{0}", FontStyle.ToString());
            }
            catch (FormatException)
            {
                // Try to get a default format
                fontStyle = string.Format(CultureInfo.InvariantCulture, "FontStyle_{0}", FontStyle.ToString());
            }

            writer.WriteStartElement("GraphicStyle");
            try
            {
                writer.WriteAttributeString("Id", _id);
                writer.WriteAttributeString("Label", _label);

                writer.WriteStartElement("LineColor");
                try
                {
                    if (Line.ColorDefined)
                    {
                        // Colors are written as the hex of the signed ARGB int: Color.Red has
                        // ToArgb -65536, which {0:X} prints as FFFF0000, and Color.Black gives
                        // FF000000.
                        writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0:X}", Line.Color.ToArgb()));
                    }
                }
                finally
                {
                    writer.WriteEndElement();
                }
                writer.WriteStartElement("LineStyle");
                try
                {
                    if (Line.StyleDefined)
                    {
                        writer.WriteString(lineStyle);
                    }
                }
                finally
                {
                    writer.WriteEndElement();
                }

                writer.WriteStartElement("ShapeColor");
                try
                {
                    if (Shape.ColorDefined)
                    {
                        writer.WriteString(string.Format(CultureInfo.InvariantCulture, "{0:X}", Shape.Color.ToArgb()));
                    }
                }
                finally
                {
                    writer.WriteEndElement();
                }
                writer.WriteStartElement("ShapeStyle");
                try
                {
                    if (Shape.StyleDefined)
                    {
                        writer.WriteString(shapeStyle);
                    }
                }
                finally
                {
                    writer.WriteEndElement();
                }
                // Curve is an int and is written with the invariant culture.
                writer.WriteStartElement("ShapeCurve");
                try
                {
                    if (Shape.CurveDefined)
                    {
                        writer.WriteString(Shape.Curve.ToString(CultureInfo.InvariantCulture));
                    }
                }
                finally
                {
                    writer.WriteEndElement();
                }

                writer.WriteStartElement("Font");
                try
                {
                    // Once any font setting is defined, all four attributes are written, with
                    // empty strings for the undefined ones. With none defined, Font stays an empty
                    // element.
                    if (FontNameDefined || FontSizeDefined || FontStyleDefined || FontColorDefined)
                    {
                        writer.WriteAttributeString("Name", FontNameDefined ? FontName : string.Empty);
                        // N3 gives three decimals and group separators: 10.5 becomes 10.500 and
                        // 1234.5 becomes 1,234.500.
                        writer.WriteAttributeString("Size", FontSizeDefined ? FontSize.ToString("N3", CultureInfo.InvariantCulture) : string.Empty);
                        writer.WriteAttributeString("Style", FontStyleDefined ? fontStyle : string.Empty);
                        writer.WriteAttributeString("Color", FontColorDefined
                                                            ? string.Format(CultureInfo.InvariantCulture, "{0:X}", FontColor.ToArgb())
                                                            : string.Empty);
                        // The single space gives Font text content, so it is written with separate
                        // start and end tags.
                        writer.WriteString(" ");
                    }
                }
                finally
                {
                    writer.WriteEndElement();
                }
            }
            finally
            {
                writer.WriteEndElement();
            }
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
        }
    }
}
