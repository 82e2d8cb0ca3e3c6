/*
 * Parses a "%#&"-separated request into the generating interface, the print and an incoming export
 * file name. It then builds the reply as a yes/no flag followed, only when handled, by the
 * separator and ExportFileName, so the value set on that property between the two calls is what
 * gets sent back.
 */
#region Usings

using System;
using System.Text;
using Lanlavik.Reporting.NativeInterop;

#endregion

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
	/// <summary>
	/// Informations needed to generate the file name.
	/// </summary>
	public class NeedGenerateFileNameCommandArgs : ReceivedRenderCommandArgs
	{
		#region Properties

		/// <summary>
		/// Gets or sets the name of the export file.
		/// </summary>
		public String ExportFileName
		{
			get;
			set;
		}

		#endregion

		#region Methods

		internal override void ReadFromSeparatedValue(String value, NativeReporting nativeReporting)
		{
			if (nativeReporting == null)
				throw new ArgumentException("This eventArgs ('NeedGenerateFileNameCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
			// StringSplitOptions.None keeps empty fields, so each value stays at its fixed index;
			// a value with fewer than three fields throws at result[2].
			String[] result = value.Split(new String[] { "%#&" }, StringSplitOptions.None);

			GeneratingInterface = new GeneratingInterface(nativeReporting, result[0]);

			Print = new Print(nativeReporting, result[1]);

			ExportFileName = result[2];
		}

		internal override String WriteToSeparatedValue(Boolean isHandled)
		{
			StringBuilder result = new StringBuilder();
			result.Append(CommandArgs.GetYesNoValue(isHandled));
			if (isHandled)
			{
				result.Append("%#&");
				result.Append(ExportFileName);
			}
			return result.ToString();
		}

		#endregion
	}
}
