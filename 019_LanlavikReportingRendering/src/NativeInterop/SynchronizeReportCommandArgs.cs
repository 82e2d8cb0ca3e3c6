/*
 * Decodes the native synchronize message into a generating runner and a report number, and answers
 * with only a handled flag.
 */
using System;
using System.Globalization;
using System.Text;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop {

	public class SynchronizeReportCommandArgs : ReceivedRenderCommandArgs {

		private const string SEPARATOR = "%#&";

		public int ReportNumber { get; private set; }

		#region Implementation RenderCommandArgs class

		internal override void ReadFromSeparatedValue(string value, NativeReporting nativeReporting) {
			if (nativeReporting == null) throw new ArgumentException("This eventArgs ('SynchronizeReportCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
			// For "r%#&2", field 0 builds the runner and ReportNumber becomes 2; fewer than two
			// fields throws IndexOutOfRangeException.
			string[] field = value.Split(new[] { SEPARATOR }, StringSplitOptions.None);
			NativeGeneratingRunner = new NativeGeneratingRunner(nativeReporting, field[ 0 ]);
			ReportNumber = Convert.ToInt32(field[ 1 ], CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Nothing that handlers change is sent back; the reply is the flag alone.
		/// </summary>
		internal override string WriteToSeparatedValue(bool isHandled) {
			var field = new StringBuilder();
			field.Append(CommandArgs.GetYesNoValue(isHandled));
			return field.ToString();
		}

		#endregion

	}

}
