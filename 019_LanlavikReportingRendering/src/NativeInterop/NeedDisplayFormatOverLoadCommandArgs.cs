#region Using
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Reporting.NativeInterop;
using System.Text;
using System.Globalization;
#endregion

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
	/// <summary>
	/// Define an overload for a displayFormat.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
	public struct OverloadDisplayFormat
	{
		/// <summary>
		/// Gets or sets DataType.
		/// </summary>
		public DataType DataType
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the kinds of fields.
		/// </summary>
		public FieldKind[] Kinds
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the display format.
		/// </summary>
		public String DisplayFormat
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Arguments of the event to overload the display format.
	/// </summary>
	public class NeedDisplayFormatOverLoadCommandArgs : ReceivedRenderCommandArgs
	{
		#region Fields

		private Collection<OverloadDisplayFormat> _overloadDisplays;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the OverloadDisplays of this instance.
		/// </summary>
		public Collection<OverloadDisplayFormat> OverloadDisplays
		{
			get
			{
				return _overloadDisplays;
			}
		}

		#endregion

		private static void WriteDisplayFormatOverLoad(StringBuilder result, OverloadDisplayFormat displayFormat)
		{
			result.Append(Convert.ToString((Int32)displayFormat.DataType, CultureInfo.InvariantCulture));
			result.Append("%#&");
			// Despite its name, isFirst becomes true after the first kind is written and then
			// triggers the '+' separator. For example, kinds 2 and 5 give "2+5".
			Boolean isFirst = false;
			foreach (var kind in displayFormat.Kinds)
			{
				// Constant kinds are never sent.
				if (kind != FieldKind.Constant)
				{
					if (isFirst)
					{
						result.Append('+');
					}
					result.Append(Convert.ToString((Int32)kind, CultureInfo.InvariantCulture));
					isFirst = true;
				}
			}
			result.Append("%#&");
			result.Append(displayFormat.DisplayFormat);
		}

		internal override void ReadFromSeparatedValue(String value, NativeReporting nativeReporting)
		{
			// The incoming message is ignored; this only resets the collection so the handler
			// starts empty.
			_overloadDisplays = new Collection<OverloadDisplayFormat>();
		}

		internal override String WriteToSeparatedValue(Boolean isHandled)
		{
			StringBuilder result = new StringBuilder();
			result.Append(CommandArgs.GetYesNoValue(isHandled));
			if (isHandled)
			{
				foreach (var displayFormat in this._overloadDisplays)
				{
					// Each overload adds three entries: data type, kinds and display format.
					result.Append("%#&");

					WriteDisplayFormatOverLoad(result, displayFormat);
				}
			}
			return result.ToString();
		}
	}
}
