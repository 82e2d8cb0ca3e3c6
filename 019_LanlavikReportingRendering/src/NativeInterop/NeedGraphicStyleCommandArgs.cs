#region Directives


using System;
using System.Globalization;
using System.Text;
using Lanlavik.Reporting.Data.ReportDescription.Graphic;
using Lanlavik.Reporting.NativeInterop;
using System.Drawing;
#endregion


namespace Lanlavik.Reporting.Rendering.NativeInterop
{
	/// <summary>
	/// Informations about the request to generate the graphic style.
	/// </summary>
	/// <remarks>
	/// Response to this event is made by <see cref="NativeReporting"/> object.
	/// <see cref="NeedGraphicStyleCommandArgs"/> object contains new properties to set to generate the graphic style.
	/// </remarks>
	/// <seealso cref="NativeReporting">NativeReporting</seealso>
	/// <seealso cref="NativeReporting.NeedGraphicStyle">NeedGraphicStyle</seealso>
	public class NeedGraphicStyleCommandArgs : ReceivedRenderCommandArgs
	{
		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether the graphic style to generate already exists.
		/// </summary>
		public Boolean IsExist
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets name of the graphic style to generate during the event.
		/// </summary>
		/// <remarks>
		/// If no graphic style with this name already exists, it will be created with properties below, otherwise the exist one will be modified with the properties bellow.
		/// </remarks>
		public String Name
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets description of the graphic style to generate during the event.
		/// </summary>
		public String Description
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the line style of the graphic style to generate during the event.
		/// </summary>
		public LineStyle? LineStyle
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the line color of the graphic style to generate during the event.
		/// </summary>
		public Int32? LineColor
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the shape style of the graphic style to generate during the event.
		/// </summary>
		public ShapeStyle? ShapeStyle
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the shape color of the graphic style to generate during the event.
		/// </summary>
		public Int32? ShapeColor
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the shape corner curve of the graphic style to generate during the event.
		/// </summary>
		public UInt32? ShapeCornerCurve
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the font name of the graphic style to generate during the event.
		/// </summary>
		public String FontName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the font size of the graphic style to generate during the event.
		/// </summary>
		public Single? FontSize
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the font color of the graphic style to generate during the event.
		/// </summary>
		public Int32? FontColor
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the font style of the graphic style to generate during the event.
		/// </summary>
		public FontStyle? FontStyle
		{
			get;
			set;
		}

		/// <summary>
		/// Gets a value indicating if a font definition has been specified.
		/// </summary>
		public Boolean HasFontDefinition
		{
			get
			{
				// True when at least one font part is set: a name, size, color or style.
				return !(String.IsNullOrEmpty(this.FontName) && !this.FontSize.HasValue && !this.FontColor.HasValue && !this.FontStyle.HasValue);
			}
		}

		#endregion

		#region Methods

		internal override String WriteToSeparatedValue(Boolean isHandled)
		{
			StringBuilder result = new StringBuilder();
			result.Append(CommandArgs.GetYesNoValue(isHandled));
			if (isHandled)
			{
				result.Append("%#&");
				result.Append(CommandArgs.GetYesNoValue(IsExist));
				result.Append("%#&");
				result.Append(Name);
				result.Append("%#&");
				// A null description is sent as an empty entry so the separator count stays fixed.
				result.Append(Description == null ? String.Empty : Description);
				result.Append("%#&");
				// An unset nullable value is sent as an empty entry, keeping its position in the
				// reply.
				result.Append(this.LineStyle.HasValue ? Convert.ToString((Int32)LineStyle.Value, CultureInfo.InvariantCulture) : String.Empty);
				result.Append("%#&");
				result.Append(this.LineColor.HasValue ? Convert.ToString(LineColor, CultureInfo.InvariantCulture) : String.Empty);
				result.Append("%#&");
				result.Append(this.ShapeStyle.HasValue ? Convert.ToString((Int32)ShapeStyle.Value, CultureInfo.InvariantCulture) : String.Empty);
				result.Append("%#&");
				result.Append(this.ShapeColor.HasValue ? Convert.ToString(ShapeColor, CultureInfo.InvariantCulture) : String.Empty);
				result.Append("%#&");
				result.Append(this.ShapeCornerCurve.HasValue ? Convert.ToString(ShapeCornerCurve, CultureInfo.InvariantCulture) : String.Empty);
				result.Append("%#&");
				// The four font entries follow only when the flag is yes, so the reply length
				// depends on this flag.
				result.Append(CommandArgs.GetYesNoValue(this.HasFontDefinition));
				if (HasFontDefinition)
				{
					result.Append("%#&");
					result.Append(this.FontName);
					result.Append("%#&");
					// Font size is formatted with the invariant culture so the decimal separator
					// is always a dot.
					result.Append(this.FontSize.HasValue ? Convert.ToString(FontSize.Value, CultureInfo.InvariantCulture) : String.Empty);
					result.Append("%#&");
					result.Append(this.FontColor.HasValue ? Convert.ToString(FontColor.Value, CultureInfo.InvariantCulture) : String.Empty);
					result.Append("%#&");
					result.Append(this.FontStyle.HasValue ? Convert.ToString((Int32)FontStyle.Value, CultureInfo.InvariantCulture) : String.Empty);

				}
			}
			return result.ToString();
		}

		#endregion
	}
}
