using System;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Defines the commands to receive on a 'NEEDITERATION' event
    /// </summary>
    public class NeedIterationCommandArgs : ReceivedRenderCommandArgs
    {
        #region Properties
        /// <summary>
        /// Gets the requested iteration
        /// </summary>
        public Iteration Iteration { get; private set; }
        /// <summary>
        /// Gets the occurrence number of this iteration
        /// Important: The start number is from A, i.e. Start number is 1
        /// </summary>
        public int OccurrenceNumber { get; private set; }
        /// <summary>
        /// Gets or sets the initial currency to use for the iteration
        /// </summary>
        public Lanlavik.Reporting.Data.NativeReport.ReportCurrency Currency { get; set; }
        /// <summary>
        /// Gets or sets the property indicating that this occurrence exists
        /// Note: If this property is not set to True, the StartPage InteropCommand will be raised
        /// at the beginning of the iteration only. After itself will be raised 
        /// </summary>
        public bool IsOccurrenceExist { get; set; }
        /// <summary>
        /// Gets or sets the property indicating the requested occurrence is from a look-ahead operation
        /// </summary>
        public bool IsLookaheadOccurrence { get; set; }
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
                throw new ArgumentException("This eventArgs ('NeedIterationCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            }
            // The layout is interface, print, the three iteration names, occurrence, currency,
            // look-ahead flag. Fewer than eight fields throws IndexOutOfRangeException.
            string[] elements = value.Split(new[] { "%#&" }, StringSplitOptions.None);
            GeneratingInterface = new GeneratingInterface(nativeReporting, elements[0]);
            Print = new Print(nativeReporting, elements[1]);
            Iteration = new Iteration
            {
                Description = elements[2],
                DesignName = elements[3],
                Name = elements[4]
            };
            OccurrenceNumber = Convert.ToInt32(elements[5], System.Globalization.CultureInfo.InvariantCulture);
            // The received currency seeds Currency, so an unchanged handler returns the same
            // value. The cast accepts any integer.
            Currency = (Lanlavik.Reporting.Data.NativeReport.ReportCurrency)Convert.ToInt32(elements[6], System.Globalization.CultureInfo.InvariantCulture);
            // The look-ahead flag is read with the true/false helper, unlike the yes/no helper
            // used for the replies.
            IsLookaheadOccurrence = CommandArgs.GetTrueFalseValue(elements[7]);
        }
        /// <summary>
        /// Writing properties of this Echanged args in a separated string
        /// </summary>
        /// <param name="isHandled"></param>
        /// <returns></returns>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            // Reply layout: handled flag, then the occurrence flag and the currency code, but only
            // when handled.
            System.Text.StringBuilder returnStringBuilder = new System.Text.StringBuilder();
            returnStringBuilder.Append(CommandArgs.GetYesNoValue(isHandled));
            if (isHandled)
            {
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(CommandArgs.GetYesNoValue(IsOccurrenceExist));
                returnStringBuilder.Append("%#&");
                // The currency is sent as its integer value, in invariant form.
                returnStringBuilder.Append(Convert.ToString((int)Currency, System.Globalization.CultureInfo.InvariantCulture));
            }
            return returnStringBuilder.ToString();
        }
        #endregion
    }
}
