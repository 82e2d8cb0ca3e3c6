using System;
using System.Runtime.Serialization;

namespace Lanlavik.Reporting.Windows.Controls
{
	/// <summary>
	/// Exception thrown during a FilePrinterSettingsDialog's process
	/// </summary>
    [Serializable]
    public class PrinterSettingsDialogException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterSettingsDialogException"/> class.
        /// </summary>
        public PrinterSettingsDialogException() : base()
        {
        }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message"></param>
        public PrinterSettingsDialogException(string message)
            : base(message)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="PrinterSettingsDialogException"/> class.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
        protected PrinterSettingsDialogException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="PrinterSettingsDialogException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="innerException">The inner exception.</param>
        public PrinterSettingsDialogException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
