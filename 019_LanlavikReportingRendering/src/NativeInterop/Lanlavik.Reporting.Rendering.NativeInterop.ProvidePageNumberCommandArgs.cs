using System;
using System.Globalization;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Arguments de l'évènement DispatchDesignerCommand
    /// </summary>
    /// <seealso cref="RenderManage.DispatchDesignerCommand"/>
    public class ProvidePageNumberCommandArgs : ReceivedRenderCommandArgs
    {
        /// <summary>
        /// Numéro de page à imprimer ou à exporter
        /// </summary>
        public int PageNumber { get; private set; }

        /// <summary>
        /// Numéro du rapport en cours
        /// Disponible à partir de la release 11.0.0 du reporting
        /// </summary>
        public int ReportNumber { get; private set; }

        /// <summary>
        /// Nombre de pages du rapport en cours
        /// Disponible à partir de la release 11.0.0 du reporting
        /// </summary>
        public int PreviewReportsPageCount { get; private set; }

        /// <summary>
        /// Nombre total de pages à imprimer ou à exporter (incluant toutes les pages de tous les rapports)
        /// Disponible à partir de la release 11.0.0 du reporting
        /// </summary>
        public int TotalPageCount { get; private set; }

        /// <summary>
        /// INTERNAL USE ONLY!
        /// </summary>
        internal override void ReadFromSeparatedValue(string value, NativeReporting nativeReporting)
        {
            if (nativeReporting == null)
            {
                throw new ArgumentException("This eventArgs ('ProvidePageNumberCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            }

            // Fields are separated by the three-character token "%#&"; empty fields are kept so
            // that the positions stay fixed.
            string[] values = value.Split(new [] { "%#&" }, StringSplitOptions.None);

            // Position 0 is the runner handle and position 1 the print handle; a message with
            // fewer than three fields throws IndexOutOfRangeException.
            NativeGeneratingRunner = new NativeGeneratingRunner(nativeReporting, values[0]);
            Print = new Print(nativeReporting, values[1]);

            // Invariant culture, so the native text is parsed the same way whatever the thread
            // culture; text that is not a number throws FormatException.
            PageNumber = Convert.ToInt32(values[2], CultureInfo.InvariantCulture);

            // Older native messages carry only three fields; the report number and counts then
            // stay at 0 instead of throwing.
            if (values.Length >= 6)
            {
                ReportNumber = Convert.ToInt32(values[3], CultureInfo.InvariantCulture);
                PreviewReportsPageCount = Convert.ToInt32(values[4], CultureInfo.InvariantCulture);
                TotalPageCount = Convert.ToInt32(values[5], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// INTERNAL USE ONLY!
        /// </summary>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            System.Text.StringBuilder separatedValues = new System.Text.StringBuilder ();
            // The reply holds only the handled flag, so a PageNumber set by the handler is not
            // sent back through this message.
            separatedValues.Append(CommandArgs.GetYesNoValue(isHandled));
            return separatedValues.ToString();
        }
    }
}
