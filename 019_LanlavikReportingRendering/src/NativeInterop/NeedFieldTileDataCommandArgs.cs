#region Directives

using System;
using System.Globalization;
using System.Text;
using Lanlavik.Reporting.NativeInterop;


#endregion

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Informations needed to generate the specified tile data.
    /// </summary>
    public class NeedFieldTileDataCommandArgs : ReceivedRenderCommandArgs
    {
        #region Fields

        private Field _field;

        #endregion

        #region Properties

        /// <summary>
        /// Informations about the iteration.
        /// </summary>
        public Iteration Iteration
        {
            get;
            private set;
        }

        /// <summary>
        /// Informations about the field.
        /// </summary>
        public Field Field
        {
            get
            {
                return _field;
            }
            private set
            {
                _field = value;
            }
        }

        /// <summary>
        /// Internal resolution of the printing device (dots per inch).
        /// </summary>
        public Int32 DpiSource
        {
            get;
            private set;
        }

        /// <summary>
        /// Resolution of destination image (dots per inch).
        /// </summary>
        public Int32 DpiDest
        {
            get;
            private set;
        }

        /// <summary>
        /// Expected size of the image.
        /// </summary>
        public System.Drawing.Size SizeImageDest
        {
            get;
            private set;
        }

        /// <summary>
        /// Size of tiles.
        /// </summary>
        public System.Drawing.Size SizeTile
        {
            get;
            private set;
        }

        /// <summary>
        /// Size of last tiles.
        /// </summary>
        public System.Drawing.Size SizeLastTile
        {
            get;
            private set;
        }

        /// <summary>
        /// Number of tiles per line.
        /// </summary>
        public Int32 TilesPerLine
        {
            get;
            private set;
        }

        /// <summary>
        /// Number of line of tiles.
        /// </summary>
        public Int32 TileLines
        {
            get;
            private set;
        }

        /// <summary>
        /// Size of the visualize part.
        /// </summary>
        public System.Drawing.Size SizeVisualField
        {
            get;
            private set;
        }

        /// <summary>
        /// True if the image should resize to exactly fit the visible field. False otherwise.
        /// </summary>
        public Boolean AutoSizeVisualField
        {
            get;
            private set;
        }

        /// <summary>
        /// True if the visible part of the field should be centered. False otherwise.
        /// </summary>
        public Boolean CenterVisualField
        {
            get;
            private set;
        }

        /// <summary>
        /// True if the field picture should the stretch to fill the complete field. False otherwise.
        /// </summary>
        public Boolean StretchVisualField
        {
            get;
            private set;
        }

        /// <summary>
        /// True if the field picture should be stretched proportionaly to fill all the field. False otherwise.
        /// </summary>
        public Boolean ProportionalStretchVisualField
        {
            get;
            private set;
        }

        /// <summary>
        /// Index of requested tile in a line of tiles.
        /// </summary>
        public Int32 IndexTileInLine
        {
            get;
            private set;
        }

        /// <summary>
        /// Index of requested tile in a colomn of tiles.
        /// </summary>
        public Int32 IndexLineOfTiles
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the data value generated during the event.
        /// </summary>
        public DataValue DataValue
        {
            get;
            set;
        }

        #endregion

        #region Methods

        // Copy parameters into properties.
        internal override void ReadFromSeparatedValue(String value, NativeReporting nativeReporting)
        {
            if (nativeReporting == null)
                throw new ArgumentException("This eventArgs ('NeedFieldDataCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            // The message is split on the three-character separator "%#&" with empty entries kept,
            // so every field keeps its fixed position even when blank. Fewer than 29 entries
            // throws IndexOutOfRangeException.
            String[] result = value.Split(new String[] { "%#&" }, StringSplitOptions.None);

            GeneratingInterface = new GeneratingInterface(nativeReporting, result[0]);

            Print = new Print(nativeReporting, result[1]);

            Iteration iterationTemp = new Iteration();
            iterationTemp.Description = result[2];
            iterationTemp.DesignName = result[3];
            iterationTemp.Name = result[4];
            Iteration = iterationTemp;

            Field fieldTemp = new Field();
            // Numeric entries are parsed with the invariant culture to match the engine's format;
            // a non-numeric entry throws FormatException.
            fieldTemp.DataType = (DataType)Convert.ToInt32(result[5], CultureInfo.InvariantCulture);
            fieldTemp.Description = result[6];
            fieldTemp.DisplayFormat = result[7];
            // Entry 8 is parsed but its result is discarded; the entry is still read so the
            // positions after it stay aligned.
            CommandArgs.GetTrueFalseValue(result[8]);
            fieldTemp.IsRichTextAllowed = CommandArgs.GetTrueFalseValue(result[9]);
            fieldTemp.Kind = (FieldKind)Convert.ToInt32(result[10], CultureInfo.InvariantCulture);
            fieldTemp.Name = result[11];
            fieldTemp.Size = Convert.ToUInt32(result[12], CultureInfo.InvariantCulture);
            // The message carries no position for the field, so Left and Top are set to -1.
            fieldTemp.Left = -1;
            fieldTemp.Top = -1;
            Field = fieldTemp;

            DpiSource = Convert.ToInt32(result[13], CultureInfo.InvariantCulture);
            DpiDest = Convert.ToInt32(result[14], CultureInfo.InvariantCulture);

            Int32 intX = Convert.ToInt32(result[15], CultureInfo.InvariantCulture);
            Int32 intY = Convert.ToInt32(result[16], CultureInfo.InvariantCulture);
            SizeTile = new System.Drawing.Size(intX, intY);

            intX = Convert.ToInt32(result[17], CultureInfo.InvariantCulture);
            intY = Convert.ToInt32(result[18], CultureInfo.InvariantCulture);
            SizeLastTile = new System.Drawing.Size(intX, intY);

            TilesPerLine = Convert.ToInt32(result[19], CultureInfo.InvariantCulture);
            TileLines = Convert.ToInt32(result[20], CultureInfo.InvariantCulture);

            // Manage visual field size with dpi
            Int32 tmpWidth = Convert.ToInt32(result[21], CultureInfo.InvariantCulture);
            Int32 tmpHeight = Convert.ToInt32(result[22], CultureInfo.InvariantCulture);
            // The visual size is rescaled from destination to source resolution by integer
            // division, which truncates. For example, 300 at 96 dpi dest and 600 dpi source gives
            // 300 * 600 / 96 = 1875. A DpiDest of zero throws DivideByZeroException.
            SizeVisualField = new System.Drawing.Size(tmpWidth * DpiSource / DpiDest, tmpHeight * DpiSource / DpiDest);
            // SizeImageDest keeps the unscaled values as received.
            SizeImageDest = new System.Drawing.Size(tmpWidth, tmpHeight);


            AutoSizeVisualField = CommandArgs.GetTrueFalseValue(result[23]);
            CenterVisualField = CommandArgs.GetTrueFalseValue(result[24]);
            StretchVisualField = CommandArgs.GetTrueFalseValue(result[25]);
            ProportionalStretchVisualField = CommandArgs.GetTrueFalseValue(result[26]);

            IndexTileInLine = Convert.ToInt32(result[27], CultureInfo.InvariantCulture);
            IndexLineOfTiles = Convert.ToInt32(result[28], CultureInfo.InvariantCulture);

        }

        // Retrieve parameter from properties.
        internal override String WriteToSeparatedValue(Boolean isHandled)
        {
            StringBuilder result = new StringBuilder();
            // The reply always starts with the yes/no flag; the payload follows only when the
            // event was handled.
            result.Append(CommandArgs.GetYesNoValue(isHandled));
            if (isHandled)
            {
                result.Append("%#&");
                // DataValue must be set by the handler whenever isHandled is true, otherwise this
                // dereference fails.
                result.Append(Convert.ToString((Int32)DataValue.DataType, CultureInfo.InvariantCulture));
                result.Append("%#&");
                switch (DataValue.DataType)
                {
                    case DataType.Image:
                        result.Append(DataValue.ImageData);
                        break;
                    case DataType.VectFile:
                        result.Append(DataValue.VectorData);
                        break;
                    default:
                        // Types other than Image and VectFile send an empty payload but still keep
                        // the trailing separator.
                        result.Append(String.Empty);
                        break;
                }

            }
            return result.ToString();
        }


        /// <summary>
        /// The field type is switched only between Image and VectFile; any other current or
        /// requested type leaves it unchanged.
        /// </summary>
        internal void UpdateFieldDataType(DataType dataType)
        {
            if (_field.DataType == DataType.Image || _field.DataType == DataType.VectFile)
            {
                if (dataType == DataType.Image || dataType == DataType.VectFile)
                {
                    _field.DataType = dataType;
                }
            }
        }
        #endregion
    }
}
