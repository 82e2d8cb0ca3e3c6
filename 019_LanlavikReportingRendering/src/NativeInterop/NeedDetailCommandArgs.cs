using System;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Defines the commands to receive on a 'NEEDDETAIL' event
    /// </summary>
    public class NeedDetailCommandArgs : ReceivedRenderCommandArgs
    {
        #region Properties
        /// <summary>
        /// Gets the occurrence number of the detail
        /// Important: The start number is from A, i.e. Start number is 1
        /// </summary>
        public int OccurrenceNumber { get; private set; }
        /// <summary>
        /// Gets or sets the property indicating that this occurrence exists
        /// Note: If this property is not set to True, the StartPage InteropCommand will be raised
        /// at the beginning of the iteration only. After each field has been inserted with an
        /// 'IsOccurrenceExists' = False property, the remaining fields will be skipped.
        /// </summary>
        public bool IsOccurrenceExist { get; set; }
        /// <summary>
        /// Gets or sets the wording for the detail
        /// </summary>
        public string Wording { get; set; }
        /// <summary>
        /// Gets the detail field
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
            // A missing NativeReporting is rejected before parsing, because GeneratingInterface
            // and Print are built from it.
            if (nativeReporting == null)
            {
                throw new ArgumentException("This eventArgs ('NeedDetailCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            }
            // The layout is interface, print, occurrence, wording, then the five field values.
            // Fewer than nine fields throws IndexOutOfRangeException.
            string[] elements = value.Split(new[] { "%#&" }, StringSplitOptions.None);
            GeneratingInterface = new GeneratingInterface(nativeReporting, elements[0]);
            Print = new Print(nativeReporting, elements[1]);
            OccurrenceNumber = Convert.ToInt32(elements[2], System.Globalization.CultureInfo.InvariantCulture);
            // The incoming wording seeds Wording, so an unchanged handler sends the same text
            // back.
            Wording = elements[3];
            // The enum casts accept any integer, including values with no named member.
            Field = new Field
            {
                DataType = (DataType)Convert.ToInt32(elements[4], System.Globalization.CultureInfo.InvariantCulture),
                Kind = (FieldKind)Convert.ToInt32(elements[5], System.Globalization.CultureInfo.InvariantCulture),
                Name = elements[6],
                Left = Convert.ToInt32(elements[7], System.Globalization.CultureInfo.InvariantCulture),
                Top = Convert.ToInt32(elements[8], System.Globalization.CultureInfo.InvariantCulture)
            };
        }
        /// <summary>
        /// Writing properties of this Echanged args in a separated string
        /// </summary>
        /// <param name="isHandled"></param>
        /// <returns></returns>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            // The field order in the reply is fixed: handled flag, wording, occurrence flag.
            // Swapping wording and flag would misalign the fields on the reading side.
            System.Text.StringBuilder returnStringBuilder = new System.Text.StringBuilder();
            returnStringBuilder.Append(CommandArgs.GetYesNoValue(isHandled));
            if (isHandled)
            {
                returnStringBuilder.Append("%#&");
                // A null Wording appends nothing, which leaves an empty field between the
                // separators.
                returnStringBuilder.Append(Wording);
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(CommandArgs.GetYesNoValue(IsOccurrenceExist));
            }
            return returnStringBuilder.ToString();
        }
        #endregion
    }
}
