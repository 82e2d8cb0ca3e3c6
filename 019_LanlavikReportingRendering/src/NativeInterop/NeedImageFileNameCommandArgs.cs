/*
 * Parses a "%#&"-separated request into the generating interface, the generating runner, the print
 * and an incoming export file name. It then builds the reply as a yes/no flag followed, only when
 * handled, by the separator and ExportFileName, so whatever is set on that property between the
 * two calls is sent back.
 */
#region Usings

using System;
using System.Text;
using Lanlavik.Reporting.NativeInterop;

#endregion

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
	/// <summary>
	/// Informations needed to generate the image file name.
	/// </summary>
	public class NeedImageFileNameCommandArgs : ReceivedRenderCommandArgs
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
				throw new ArgumentException("This eventArgs ('NeedImageFileNameCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
			String[] result = value.Split(new String[] { "%#&" }, StringSplitOptions.None);

			GeneratingInterface = new GeneratingInterface(nativeReporting, result[0]);
			// The runner takes field 1 here, which moves print to field 2 and the file name to
			// field 3; fewer than four fields throws at result[3].
			NativeGeneratingRunner = new NativeGeneratingRunner(nativeReporting, result[1]);
			Print = new Print(nativeReporting, result[2]);

			ExportFileName = result[3];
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
