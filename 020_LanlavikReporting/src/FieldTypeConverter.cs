/*
 * Maps between the engine's DataType and the fields' FieldType. The two switches are not inverses:
 * several FieldType members share one DataType, and the way back always gives a single member. For
 * example, FieldType.String becomes Alphanumeric and returns as Alpha.
 */
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.ReportDescription
{
	/// <summary>
	/// Between the engine's value types and the report fields' types.
	/// </summary>
	public static class FieldTypeConverter
	{
		public static FieldType ConvertToManagedType(DataType dataType)
		{
			switch (dataType)
			{
				// Text, Date, ImageFile, VectorFile, VectFile and Classified are aliases of these
				// values, so they take the same cases.
				case DataType.Alphanumeric: return FieldType.Alpha;
				case DataType.Numeric: return FieldType.Numeric;
				case DataType.TaxRegister: return FieldType.Currency;
				case DataType.DateTime: return FieldType.Date;
				case DataType.Image: return FieldType.Image;
				case DataType.Vector: return FieldType.Graphic;
				case DataType.Enumeration: return FieldType.ListBox;
				case DataType.Bool: return FieldType.Logical;
				// None, Tile (and its alias TilesCollection) and SvgImageFile fall here.
				default: return FieldType.Unknown;
			}
		}

		public static DataType ConvertFromManagedType(FieldType fieldType)
		{
			switch (fieldType)
			{
				case FieldType.Alpha:
				case FieldType.String:
				case FieldType.Text:
					return DataType.Alphanumeric;
				case FieldType.Numeric:
				case FieldType.Number:
				case FieldType.Numerical:
				case FieldType.Calculation:
				case FieldType.Formula:
					return DataType.Numeric;
				case FieldType.Currency:
				case FieldType.Monetary:
					return DataType.TaxRegister;
				case FieldType.Date:
				case FieldType.DateTime:
				case FieldType.TimeTag:
					return DataType.DateTime;
				case FieldType.Image:
					return DataType.Image;
				case FieldType.Graphic:
					return DataType.Vector;
				case FieldType.ListBox:
					return DataType.Enumeration;
				case FieldType.Logical:
					return DataType.Bool;
				default:
					// FieldType None, Unknown, Dynamic and UniqueIdentifier have no engine type
					// and fall here.
					return DataType.None;
			}
		}
	}
}
