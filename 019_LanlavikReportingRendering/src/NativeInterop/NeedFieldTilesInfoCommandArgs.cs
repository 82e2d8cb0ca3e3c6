#region Directives

using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using Lanlavik.Reporting.NativeInterop;

#endregion

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
	/// <summary>
	/// Informations needed to generate the tiles of a specified field.
	/// </summary>
	public class NeedFieldTilesInfoCommandArgs : ReceivedRenderCommandArgs
	{
		#region Fields

		private Field _field;

		#endregion

		#region Properties

		/// <summary>
		/// Informations about the iteration.
		/// </summary>
		public Iteration Iteration
		{
			get;
			private set;
		}

		/// <summary>
		/// Informations about the field.
		/// </summary>
		public Field Field
		{
			get
			{
				return _field;
			}
			private set
			{
				_field = value;
			}
		}

		/// <summary>
		/// Internal resolution of the printing device (dots per inch).
		/// </summary>
		public Int32 DpiSource
		{
			get;
			private set;
		}

		/// <summary>
		/// Resolution of destination image (dots per inch).
		/// </summary>
		public Int32 DpiDest
		{
			get;
			private set;
		}

		/// <summary>
		/// Expected position of left top corner of the first tile.
		/// </summary>
		public Point LeftTopCorner
		{
			get;
			private set;
		}

		/// <summary>
		/// Expected size of the destination image.
		/// </summary>
		public Size SizeImageDest
		{
			get;
			private set;
		}

		/// <summary>
		/// Maximal size of one tile.
		/// </summary>
		public Int32 MaxSizeTile
		{
			get;
			set;
		}

		/// <summary>
		/// Size of tile.
		/// </summary>
		public Size SizeTile
		{
			get;
			set;
		}

		/// <summary>
		/// Size of last tile.
		/// </summary>
		public Size SizeLastTile
		{
			get;
			set;
		}

		/// <summary>
		/// Number of tiles in a line.
		/// </summary>
		public Int32 TilesPerLine
		{
			get;
			set;
		}

		/// <summary>
		/// Number of lines of tiles.
		/// </summary>
		public Int32 TileLines
		{
			get;
			set;
		}

		/// <summary>
		/// Size of the visualize part.
		/// </summary>
		public Size SizeVisualField
		{
			get;
			private set;
		}

		/// <summary>
		/// True if the image should resize to exactly fit the visible field. False otherwise.
		/// </summary>
		public Boolean AutoSizeVisualField
		{
			get;
			private set;
		}

		/// <summary>
		/// True if the visible part of the field should be centered. False otherwise.
		/// </summary>
		public Boolean CenterVisualField
		{
			get;
			private set;
		}

		/// <summary>
		/// True if the field picture should the stretch to fill the complete field. False otherwise.
		/// </summary>
		public Boolean StretchVisualField
		{
			get;
			private set;
		}

		/// <summary>
		/// True if the field picture should be stretched proportionaly to fill all the field. False otherwise.
		/// </summary>
		public Boolean ProportionalStretchVisualField
		{
			get;
			private set;
		}

		/// <summary>
		/// Width and height of the image.
		/// </summary>
		public Size SizeImageSource
		{
			get;
			set;
		}

		#endregion

		#region Methods

		// Copy parameters into properties.
		internal override void ReadFromSeparatedValue(String value, NativeReporting nativeReporting)
		{
			if (nativeReporting == null)
				throw new ArgumentException("This eventArgs ('NeedFieldDataCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
			// Same layout as the tile data message up to entry 14, then position, destination size
			// and maximal tile size shift later entries; fewer than 32 entries throws.
			String[] result = value.Split(new String[] { "%#&" }, StringSplitOptions.None);

			GeneratingInterface = new GeneratingInterface(nativeReporting, result[0]);

			Print = new Print(nativeReporting, result[1]);

			Iteration iterationTemp = new Iteration();
			iterationTemp.Description = result[2];
			iterationTemp.DesignName = result[3];
			iterationTemp.Name = result[4];
			Iteration = iterationTemp;

			Field fieldTemp = new Field();
			fieldTemp.DataType = (DataType)Convert.ToInt32(result[5], CultureInfo.InvariantCulture);
			fieldTemp.Description = result[6];
			fieldTemp.DisplayFormat = result[7];
			// Entry 8 is read and discarded to keep the positions aligned.
			CommandArgs.GetTrueFalseValue(result[8]);
			fieldTemp.IsRichTextAllowed = CommandArgs.GetTrueFalseValue(result[9]);
			fieldTemp.Kind = (FieldKind)Convert.ToInt32(result[10], CultureInfo.InvariantCulture);
			fieldTemp.Name = result[11];
			fieldTemp.Size = Convert.ToUInt32(result[12], CultureInfo.InvariantCulture);
			fieldTemp.Left = -1;
			fieldTemp.Top = -1;
			Field = fieldTemp;

			DpiSource = Convert.ToInt32(result[13], CultureInfo.InvariantCulture);
			DpiDest = Convert.ToInt32(result[14], CultureInfo.InvariantCulture);

			Int32 intX = Convert.ToInt32(result[15], CultureInfo.InvariantCulture);
			Int32 intY = Convert.ToInt32(result[16], CultureInfo.InvariantCulture);
			LeftTopCorner = new Point(intX, intY);

			intX = Convert.ToInt32(result[17], CultureInfo.InvariantCulture);
			intY = Convert.ToInt32(result[18], CultureInfo.InvariantCulture);
			SizeImageDest = new Size(intX, intY);

			MaxSizeTile = Convert.ToInt32(result[19], CultureInfo.InvariantCulture);

			intX = Convert.ToInt32(result[20], CultureInfo.InvariantCulture);
			intY = Convert.ToInt32(result[21], CultureInfo.InvariantCulture);
			SizeTile = new Size(intX, intY);

			intX = Convert.ToInt32(result[22], CultureInfo.InvariantCulture);
			intY = Convert.ToInt32(result[23], CultureInfo.InvariantCulture);
			SizeLastTile = new Size(intX, intY);

			TilesPerLine = Convert.ToInt32(result[24], CultureInfo.InvariantCulture);
			TileLines = Convert.ToInt32(result[25], CultureInfo.InvariantCulture);

			// Manage visual field size with dpi
			Int32 tmpWidth = Convert.ToInt32(result[26], CultureInfo.InvariantCulture);
			Int32 tmpHeight = Convert.ToInt32(result[27], CultureInfo.InvariantCulture);
			// Integer scaling from destination to source dpi truncates; a DpiDest of zero throws
			// DivideByZeroException.
			SizeVisualField = new Size(tmpWidth * DpiSource / DpiDest, tmpHeight * DpiSource / DpiDest);

			AutoSizeVisualField = CommandArgs.GetTrueFalseValue(result[28]);
			CenterVisualField = CommandArgs.GetTrueFalseValue(result[29]);
			StretchVisualField = CommandArgs.GetTrueFalseValue(result[30]);
			ProportionalStretchVisualField = CommandArgs.GetTrueFalseValue(result[31]);
		}

		// Retrieve parameter from properties.
		internal override String WriteToSeparatedValue(Boolean isHandled)
		{
			StringBuilder result = new StringBuilder();
			result.Append(CommandArgs.GetYesNoValue(isHandled));
			if (isHandled)
			{
				result.Append("%#&");
				// The reply order must match what the engine reads: tile size, last tile size,
				// tiles per line, tile lines, then source image size.
				result.Append(Convert.ToString(SizeTile.Width, CultureInfo.InvariantCulture));
				result.Append("%#&");
				result.Append(Convert.ToString(SizeTile.Height, CultureInfo.InvariantCulture));
				result.Append("%#&");
				result.Append(Convert.ToString(SizeLastTile.Width, CultureInfo.InvariantCulture));
				result.Append("%#&");
				result.Append(Convert.ToString(SizeLastTile.Height, CultureInfo.InvariantCulture));
				result.Append("%#&");
				result.Append(Convert.ToString(TilesPerLine, CultureInfo.InvariantCulture));
				result.Append("%#&");
				result.Append(Convert.ToString(TileLines, CultureInfo.InvariantCulture));
				result.Append("%#&");
				result.Append(Convert.ToString(SizeImageSource.Width, CultureInfo.InvariantCulture));
				result.Append("%#&");
				result.Append(Convert.ToString(SizeImageSource.Height, CultureInfo.InvariantCulture));
			}
			return result.ToString();
		}

		/// <summary>
		/// Copies the tiling computed by the handler into the reply properties; a null argument
		/// leaves the values received from the engine unchanged.
		/// </summary>
		internal void UpdateInfos(Data.Behaviors.NeedTilesInfoFieldEventArgs eventArgs)
		{
			if (eventArgs == null)
				return;
			SizeTile = eventArgs.TilesInfo.TileSize;
			SizeLastTile = eventArgs.TilesInfo.LastTileSize;
			TilesPerLine = eventArgs.TilesInfo.TilesPerLine;
			TileLines = eventArgs.TilesInfo.TileLines;
			SizeImageSource = eventArgs.TilesInfo.SourceImageSize;
		}
		#endregion
	}
}
