#region Usings

using System;
using System.Globalization;
using System.Text;
using Lanlavik.Reporting.NativeInterop;

#endregion

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
	/// <summary>
	/// Information about the event notifying that a form has not been generated.
	/// </summary>
	/// <remarks>
	/// A response is not expected from this event.
	/// </remarks>
	public class FormNotGeneratedCommandArgs : ReceivedRenderCommandArgs
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FormNotGeneratedCommandArgs"/> class.
		/// </summary>
		public FormNotGeneratedCommandArgs() : base()
		{
			OrdReason = 0;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the reason code of failure to generate the form.
		/// </summary>
		public Int32 OrdReason
		{
			get;
			private set;
		}

		#endregion

		#region Methods

		internal override void ReadFromSeparatedValue(String value, NativeReporting nativeReporting)
		{
			if (nativeReporting == null)
				throw new ArgumentException("This eventArgs ('FormNotGeneratedCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
			String[] result = value.Split(new String[] { "%#&" }, StringSplitOptions.None);

			GeneratingInterface = new GeneratingInterface(nativeReporting, result[0]);

			Print = new Print(nativeReporting, result[1]);

			// The reason code is entry 2; a missing or non-numeric entry throws.
			OrdReason = Convert.ToInt32(result[2], CultureInfo.InvariantCulture);
		}

		internal override String WriteToSeparatedValue(Boolean isHandled)
		{
			StringBuilder result = new StringBuilder();
			// Only the handled flag is returned because the engine expects no response data.
			result.Append(CommandArgs.GetYesNoValue(isHandled));
			return result.ToString();
		}
		#endregion
	}
}
