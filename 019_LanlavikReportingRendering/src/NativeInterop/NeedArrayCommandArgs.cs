using System;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Defines the commands to receive on a 'NEEDARRAY' event
    /// </summary>
    public class NeedArrayCommandArgs : ReceivedRenderCommandArgs
    {
        #region Properties
        /// <summary>
        /// Gets the occurrence number of array
        /// Important: The start number is from A, i.e. Start number is 1
        /// </summary>
        public int OccurrenceNumber { get; private set; }
        /// <summary>
        /// Gets or sets the property indicating that this occurrence exists
        /// Note: If this property is not set to True, the StartPage InteropCommand will be raised
        /// at the beginning of the iteration only.
        /// </summary>
        public bool IsOccurrenceExist { get; set; }
        /// <summary>
        /// Gets the array field
        /// </summary>
        public Field Field { get; private set; }
        #endregion

        #region methods
        /// <summary>
        /// Read properties of this Echanged args from separated string value
        /// </summary>
        /// <param name="value">A separator values string</param>
        /// <param name="nativeReporting">The 'NativeReporting' object</param>
        internal override void ReadFromSeparatedValue(string value, NativeReporting nativeReporting)
        {
            // A missing NativeReporting is rejected before parsing, because both
            // GeneratingInterface and Print are built from it.
            if (nativeReporting == null)
            {
                throw new ArgumentException("This eventArgs ('NeedArrayCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            }
            // The fields are split on the literal "%#&" with empty entries kept, so the field
            // positions stay fixed. Fewer than eight fields makes the indexing below throw
            // IndexOutOfRangeException.
            string[] elements = value.Split(new[] { "%#&" }, StringSplitOptions.None);
            GeneratingInterface = new GeneratingInterface(nativeReporting, elements[0]);
            Print = new Print(nativeReporting, elements[1]);
            // The occurrence number is parsed with the invariant culture and counts from 1. A
            // non-numeric value throws FormatException.
            OccurrenceNumber = Convert.ToInt32(elements[2], System.Globalization.CultureInfo.InvariantCulture);
            // The array field's type, kind and position come straight from the request. The enum
            // casts accept any integer, including values with no named member.
            Field = new Field
            {
                DataType = (DataType)Convert.ToInt32(elements[3], System.Globalization.CultureInfo.InvariantCulture),
                Kind = (FieldKind)Convert.ToInt32(elements[4], System.Globalization.CultureInfo.InvariantCulture),
                Name = elements[5],
                Left = Convert.ToInt32(elements[6], System.Globalization.CultureInfo.InvariantCulture),
                Top = Convert.ToInt32(elements[7], System.Globalization.CultureInfo.InvariantCulture)
            };
        }
        /// <summary>
        /// Writing properties of this Echanged args in a separated string
        /// </summary>
        /// <param name="isHandled"></param>
        /// <returns></returns>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            // The reply always starts with the handled flag. The occurrence flag follows only when
            // the request was handled.
            System.Text.StringBuilder returnStringBuilder = new System.Text.StringBuilder();
            // When isHandled is false the reply is just the flag, and IsOccurrenceExist is not
            // sent.
            returnStringBuilder.Append(CommandArgs.GetYesNoValue(isHandled));
            if (isHandled)
            {
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(CommandArgs.GetYesNoValue(IsOccurrenceExist));
            }
            return returnStringBuilder.ToString();
        }
        #endregion
    }
}
