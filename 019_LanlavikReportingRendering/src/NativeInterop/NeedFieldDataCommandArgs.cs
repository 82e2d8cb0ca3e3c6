/*
 * Converts a NEEDFIELDDATA request between the '%#&'-separated text exchanged with NativeReporting
 * and typed properties, and builds the reply. ReadFromSeparatedValue takes fixed positions from
 * the incoming string to build the GeneratingInterface, Print, Iteration and Field objects. It
 * then decodes the current value by its own data type code. Between that call and
 * WriteToSeparatedValue, the caller may change DataValue and the formatting properties. The reply
 * is written in a fixed slot order, with numbers using '.' as the decimal separator and dates as
 * yyyy/MM/dd HH:mm:ss. UpdateFieldDataType can switch the stored field between Image and Vector.
 */
using System;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Defines the commands to receive on a 'NEEDFIELDDATA' event
    /// </summary>
    public class NeedFieldDataCommandArgs : ReceivedRenderCommandArgs
    {
        #region Variables
        /// <summary>
        /// Kept as an explicit backing field so UpdateFieldDataType can change DataType on the
        /// stored Field in place.
        /// </summary>
        private Field _field;
        #endregion
        #region Properties
        /// <summary>
        /// Gets the iteration containing this field
        /// </summary>
        public Iteration Iteration { get; private set; }
        /// <summary>
        /// Gets the field
        /// </summary>
        public Field Field
        {
            get { return _field; }
            private set { _field = value; }
        }
        /// <summary>
        /// Gets or sets the field data value
        /// Important: Must be initialized from the 'Field.DataType' property value
        /// </summary>
        /// <remarks>
        /// Example:
        /// Wf_NeedFieldData(args)
        /// Select case args.Field.DataType
        ///   Case NativeReporting.DataType.Alphanumeric: args.DataValue.AlphanumericData = "Value"
        ///   Case NativeReporting.DataType.Numeric: args.DataValue.NumericData = 100.00
        ///   Case NativeReporting.DataType.DateTime: args.DataValue.DateTimeData = #06/23/2009 8:00:00 AM#
        ///   Case NativeReporting.DataType.Image: args.DataValue.ImageData = "C:\My Images\ImageFile.jpg"
        ///   Case NativeReporting.DataType.Vector: args.DataValue.VectorData = "MYVECT|32,9#4|Bar#1"
        /// End Select
        /// </remarks>
        public DataValue DataValue { get; set; }
        /// <summary>
        /// Gets or sets the date or number display format
        /// </summary>
        public string DisplayFormat { get; set; }
        /// <summary>
        /// Gets or sets the field currency
        /// </summary>
        public FieldCurrency Currency { get; set; }
        /// <summary>
        /// Gets or sets the number of decimal for numeric
        /// </summary>
        public int DecimalNumber { get; set; }
        /// <summary>
        /// Get or set the style name apply on special field
        /// </summary>
        public string IdGraphicStyle { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Read properties of this Echanged args from separated string value
        /// </summary>
        /// <param name="value">A separator values string</param>
        /// <param name="nativeReporting">The 'NativeReporting' object</param>
        internal override void ReadFromSeparatedValue(string value, NativeReporting nativeReporting)
        {
            // Checked before any parsing, so a missing reporting object fails with an
            // ArgumentException naming the parameter and no property is half-filled.
            if (nativeReporting == null)
            {
                throw new ArgumentException("This eventArgs ('NeedFieldDataCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            }
            // StringSplitOptions.None keeps empty slots, so each value stays at its fixed index;
            // for example "a%#&%#&c" gives ["a", "", "c"]. Elements 0 to 19 are all read, so a
            // shorter string throws IndexOutOfRangeException at the first missing index.
            string[] elements = value.Split(new[] { "%#&" }, StringSplitOptions.None);
            GeneratingInterface = new GeneratingInterface(nativeReporting, elements[0]);
            Print = new Print(nativeReporting, elements[1]);
            // Slots 2 to 4 describe the iteration that contains the field.
            Iteration = new Iteration
            {
                Description = elements[2],
                DesignName = elements[3],
                Name = elements[4]
            };
            CommandArgs.GetTrueFalseValue(elements[8]);
            // Field positions are not sent for this command, so Left and Top are set to -1.
            Field = new Field
            {
                DataType = (DataType)Convert.ToInt32(elements[5], System.Globalization.CultureInfo.InvariantCulture),
                Description = elements[6],
                DisplayFormat = elements[7],
                IsRichTextAllowed = CommandArgs.GetTrueFalseValue(elements[9]),
                Kind = (FieldKind)Convert.ToInt32(elements[10], System.Globalization.CultureInfo.InvariantCulture),
                Name = elements[11],
                Size = Convert.ToUInt32(elements[12], System.Globalization.CultureInfo.InvariantCulture),
                Left = -1,
                Top = -1
            };
            // The decoded value is built on a local and assigned back to DataValue once the switch
            // has filled it.
            DataValue dataValue = DataValue;
            // The value's type comes from slot 13 and is separate from the field's type in slot 5;
            // the switch below decodes slot 14 by this value type. A type with no case, such as
            // Tile, leaves the data members as they were.
            dataValue.DataType = (DataType)Convert.ToInt32(elements[13], System.Globalization.CultureInfo.InvariantCulture);
            switch (dataValue.DataType)
            {
                case DataType.Alphanumeric:
                    dataValue.AlphanumericData = elements[14];
                    break;
                case DataType.Numeric:
                case DataType.TaxRegister:
                    // A '.' decimal separator makes parsing independent of the machine culture;
                    // for example "100.25" gives 100.25 even where the current culture uses a
                    // comma.
                    System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
                    numberFormatInfo.NumberDecimalSeparator = ".";                   
                    dataValue.NumericData = Convert.ToDouble(elements[14], numberFormatInfo);
                    break;
                case DataType.DateTime:
                    DateTime dateData;
                    // If the text does not match the exact pattern, TryParseExact leaves dateData
                    // at DateTime.MinValue, and that value is stored.
                    DateTime.TryParseExact(elements[14], "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateData);
                    dataValue.DateTimeData = dateData;
                    break;
                // An enumeration carries its code in slot 14 and its display wording in slot 15;
                // slot 15 is read only here.
                case DataType.Enumeration:
                    dataValue.AlphanumericData = elements[14];
                    dataValue.WordingData = elements[15];
                    break;
                case DataType.Image:
                    dataValue.ImageData = elements[14];
                    break;
                case DataType.Vector:
                    dataValue.VectorData = elements[14];
                    break;
            }
            DataValue = dataValue;
            // Slots 16 to 18 hold the format, the currency code and the decimal count; they are
            // read for every data type.
            DisplayFormat = elements[16];
            Currency = (FieldCurrency)Convert.ToInt32(elements[17], System.Globalization.CultureInfo.InvariantCulture);
            DecimalNumber = Convert.ToInt32(elements[18], System.Globalization.CultureInfo.InvariantCulture);
            CommandArgs.GetTrueFalseValue(elements[19]);
            // Reset to empty on each read, so a style is sent back only if the caller sets one
            // after reading.
            IdGraphicStyle = string.Empty;
        }
        /// <summary>
        /// Writing properties of this Echanged args in a separated string
        /// </summary>
        /// <param name="isHandled"></param>
        /// <returns></returns>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            System.Text.StringBuilder returnStringBuilder = new System.Text.StringBuilder();
            // The first slot is always the handled flag; when isHandled is false it is the whole
            // reply.
            returnStringBuilder.Append(CommandArgs.GetYesNoValue(isHandled));
            if (isHandled)
            {
                returnStringBuilder.Append("%#&");
                // The value type is sent as its integer code so the receiver knows how to decode
                // the next slot.
                returnStringBuilder.Append(Convert.ToString((int)DataValue.DataType, System.Globalization.CultureInfo.InvariantCulture));
                returnStringBuilder.Append("%#&");
                // Example reply for a numeric 100.5 with format "0.00", currency code 1 and 2
                // decimals: yes-flag, type code, "100.5", an empty wording slot, "0.00", "1", "2",
                // no-flag, joined by '%#&'.
                switch (DataValue.DataType)
                {
                    case DataType.Alphanumeric:
                    case DataType.Enumeration:
                        returnStringBuilder.Append(DataValue.AlphanumericData);
                        break;
                    case DataType.Numeric:
                    case DataType.TaxRegister:
                        // A null number writes an empty slot; the separators around it are still
                        // written, so later slots keep their positions.
                        if (DataValue.NumericData != null)
                        {
                            System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
                            numberFormatInfo.NumberDecimalSeparator = ".";
                            returnStringBuilder.Append(DataValue.NumericData.Value.ToString(numberFormatInfo));
                        }
                        else
                        {
                            returnStringBuilder.Append(string.Empty);
                        }
                        break;
                    // Dates use the same yyyy/MM/dd HH:mm:ss pattern that ReadFromSeparatedValue
                    // parses, so a value read in and written back keeps its text form.
                    case DataType.DateTime:
                        if (DataValue.DateTimeData != null)
                        {
                            returnStringBuilder.Append(DataValue.DateTimeData.Value.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            returnStringBuilder.Append(string.Empty);
                        }
                        break;
                    case DataType.Image:
                        returnStringBuilder.Append(DataValue.ImageData);
                        break;
                    case DataType.Vector:
                        returnStringBuilder.Append(DataValue.VectorData);
                        break;
                    // Tile values are written with the same '.' decimal separator as numbers.
                    case DataType.Tile:
                        if (DataValue.TileData != null)
                        {
                            System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
                            numberFormatInfo.NumberDecimalSeparator = ".";
                            returnStringBuilder.Append(DataValue.TileData.Value.ToString(numberFormatInfo));
                        }
                        else
                        {
                            returnStringBuilder.Append(string.Empty);
                        }
                        break;
                    // Any other type code leaves the data slot empty while keeping the slot order
                    // intact.
                    default:
                        returnStringBuilder.Append(string.Empty);
                        break;
                }
                returnStringBuilder.Append("%#&");
                // The wording slot is always present, and it is filled only for enumerations; for
                // other types it stays empty.
                if (DataValue.DataType == DataType.Enumeration)
                {
                    returnStringBuilder.Append(DataValue.WordingData);
                }
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(DisplayFormat);
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(Convert.ToString((int)Currency, System.Globalization.CultureInfo.InvariantCulture));
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(DecimalNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
                returnStringBuilder.Append("%#&");
                // This slot always carries the "no" value, whatever the properties hold.
                returnStringBuilder.Append(CommandArgs.GetYesNoValue(false));
                // if idGraphicStyle is empty, use the design one, otherwise, use type argument value.
                if (!string.IsNullOrEmpty(IdGraphicStyle))
                {
                    // The style is an optional trailing slot, so the reply has one more element
                    // only when IdGraphicStyle is not empty.
                    returnStringBuilder.Append("%#&");
                    returnStringBuilder.Append(IdGraphicStyle);
                }               
            }
            // Any NUL character in the built reply, including those inside caller strings, becomes
            // a period; for example a wording "A\0B" is sent as "A.B".
            returnStringBuilder.Replace((char)0, '.');
            return returnStringBuilder.ToString();
        }

        /// <summary>
        /// Updates field type to tile or vector.
        /// </summary>
        /// <param name="dataType">Update data type.</param>
        internal void UpdateFieldDataType(DataType dataType)
        {
            // The type changes only when both the current and the requested type are Image or
            // Vector. For example, Image requested as Vector becomes Vector, while Alphanumeric
            // requested as Vector, or Image requested as Tile, stays unchanged.
            if ((this._field.DataType == DataType.Image || this._field.DataType == DataType.Vector)
                && (dataType == DataType.Image || dataType == DataType.Vector))
            {
                this._field.DataType = dataType;
            }
        }
        #endregion
    }
}
