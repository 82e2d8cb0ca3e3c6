#region Usings

using System;
using System.Globalization;
using System.Text;
using Lanlavik.Reporting.NativeInterop;

#endregion

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
	/// <summary>
	/// Informations about an event signing the beginning of a new generation pass.
	/// </summary>
	public class NewPassGenerationCommandArgs : ReceivedRenderCommandArgs
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NewPassGenerationCommandArgs"/> class.
		/// </summary>
		public NewPassGenerationCommandArgs ()
		{
			// FirstReportName is not initialized, so a null name writes an empty entry.
			FirstReportFilePath = String.Empty;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the pass number about to generation.
		/// </summary>
		public Int32 PassNumber
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets the firts report name to be generated.
		/// </summary>
		public String FirstReportName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the firts report path (with name)  to be generated.
		/// </summary>
		public String FirstReportFilePath
		{
			get;
			set;
		}
		#endregion

		#region Methods

		internal override void ReadFromSeparatedValue(String value, NativeReporting nativeReporting)
		{
			if (nativeReporting == null)
				throw new ArgumentException("This eventArgs ('NewPassGenerationCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
			String[] result = value.Split(new String[] { "%#&" }, StringSplitOptions.None);

			GeneratingInterface = new GeneratingInterface(nativeReporting, result[0]);

			Print = new Print(nativeReporting, result[1]);

			// The pass number is entry 2; a missing or non-numeric entry throws.
			PassNumber = Convert.ToInt32(result[2], CultureInfo.InvariantCulture);
		}

		internal override String WriteToSeparatedValue(Boolean isHandled)
		{
			StringBuilder result = new StringBuilder();
			result.Append(CommandArgs.GetYesNoValue(isHandled));
			if (isHandled)
			{
				result.Append("%#&");
				// Name comes before path; the engine reads them by position.
				result.Append(FirstReportName);
				result.Append("%#&");
				result.Append(FirstReportFilePath);
			}
			return result.ToString();
		}
		#endregion
	}
}
