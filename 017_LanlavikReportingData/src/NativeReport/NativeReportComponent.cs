/*
 * Holds one component of a native report description as a name plus the class name written in the
 * report. It also translates those class names into ComponentIfmType values and field type names
 * into NatifFieldType values. Type is not stored: each read passes TypeAsString through
 * GetComponentType again. Equality between components looks at Name alone.
 */
using System;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.NativeReport
{
	/// <summary>
	/// Représente un composanoe d'une description de rapport native.
	/// </summary>
	class NativeReportComponent : IEquatable<NativeReportComponent>
	{
		#region Class Names
		/// <summary>
		/// No case in GetComponentType matches this value, so passing "Unknown" reaches the final
		/// fallback and still yields ComponentIfmType.Unknown.
		/// </summary>
		internal const string CLASSNAME_UNKNOWN = "Unknown";
		public const string CLASSNAME_FORM = "TForm";
		const string CLASSNAME_REPORT = "TRGReport";
		public const string CLASSNAME_STRUCTURE = "TRGStructure";
		const string CLASSNAME_CONDITION = "TRGCondition";
		const string CLASSNAME_ITERATION = "TRGIteration";
		const string CLASSNAME_GROUP = "TRGGroup";
		const string CLASSNAME_WPBODY = "TRGWordProcessingBody";
		const string CLASSNAME_WPCONTROL = "TRGWordProcessingControl";
		public const string CLASSNAME_VISUALFIELD = "TRGField";
		const string CLASSNAME_VISUALDETAILFIELD = "TRGFieldDetail";
		const string CLASSNAME_VISUALARRAYFIELD = "TRGFieldArray";
		const string CLASSNAME_UNIQUE = "TRGUniqueField";
		const string CLASSNAME_DETAIL = "TRGDetailField";
		const string CLASSNAME_ARRAY = "TRGArrayField";
		const string CLASSNAME_ITERATE = "TRGIterateField";
		const string CLASSNAME_CALCUL = "TRGCalculField";
		const string CLASSNAME_TOTAL = "TRGTotalField";
		const string CLASSNAME_TEXT = "TRGTextField";
		const string CLASSNAME_GRAPH = "TRGChart";
		const string CLASSNAME_INTERNALGRAPH = "TRGChartControl";
		/// <summary>
		/// All seven series class names share a single result in GetComponentType, GraphicSerie.
		/// The concrete series kind is kept only in TypeAsString.
		/// </summary>
		internal const string CLASSNAME_SERIEGRAPH_POINT = "TRGPointSeries";
		internal const string CLASSNAME_SERIEGRAPH_LINE = "TRGLineSeries";
		internal const string CLASSNAME_SERIEGRAPH_FLINE = "TRGFastLineSeries";
		internal const string CLASSNAME_SERIEGRAPH_VBARRE = "TRGVertBarSeries";
		internal const string CLASSNAME_SERIEGRAPH_HBARRE = "TRGHorizBarSeries";
		internal const string CLASSNAME_SERIEGRAPH_ZONE = "TRGAreaSeries";
		internal const string CLASSNAME_SERIEGRAPH_SECTION = "TRGPieSeries";
		const string CLASSNAME_CHECKBOX = "TRGCheckBox";
		const string CLASSNAME_CHECKBOXARRAY = "TRGCheckBoxArray";
		const string CLASSNAME_SHAPE = "TRGShape";
		const string CLASSNAME_LINE = "TRGLine";
		const string CLASSNAME_CONDSHAPE = "TRGConditionShape";
		const string CLASSNAME_IDESIGN = "TRGInterfaceDesigning";
		const string CLASSNAME_IGENERATE = "TRGInterfaceGenerating";
		const string CLASSNAME_NEWPAGE = "TRGNewPage";
		const string CLASSNAME_LISTBOX = "TRGListBox";
		const string CLASSNAME_LISTBOXARRAY = "TRGListBoxArray";
		const string CLASSNAME_IMAGE = "TRGImage";
		const string CLASSNAME_BARCODE = "TRGBarCode";
		#endregion Class Names

		#region TypeField
		/// <summary>
		/// GetFieldType matches these names exactly. Any other spelling maps to
		/// NatifFieldType.None.
		/// </summary>
		const string FieldTYPE_ALPHA = "rgdtAlphanumeric";
		const string FieldTYPE_NUM = "rgdtNumeric";
		const string FieldTYPE_DATE = "rgdtDateTime";
		const string FieldTYPE_CURRENCY = "rgdtCurrency";
		const string FieldTYPE_IMAGE = "rgdtImage";
		const string FieldTYPE_LISTBOX = "rgdtListBox";
		#endregion

		/// <summary>
		/// Name is the only value Equals compares. Its private setter means it is assigned only by
		/// the constructor.
		/// </summary>
		public string Name { get; private set; }
		/// <summary>
		/// Type du composant.
		/// </summary>
		public ComponentIfmType Type { get { return GetComponentType(TypeAsString); } }
		/// <summary>
        /// Nom de la classe du composant tel que défini dans le rapport.<para/>
        /// Nom de la classe du composant tel que défini dans le rapport.<para/>
		/// </summary>
		public string TypeAsString { get; private set; }

		public NativeReportComponent(string name, string typeAsString)
		{
			// An empty string is rejected like null, so both properties always hold at least one
			// character after construction.
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}
			if (string.IsNullOrEmpty(typeAsString))
			{
				throw new ArgumentNullException("typeAsString");
			}
			// Neither value is checked against the class name constants. An unrecognised class
			// name is accepted here and only shows up as ComponentIfmType.Unknown when Type is
			// read.
			this.Name = name;
			this.TypeAsString = typeAsString;
		}

		/// <summary>
		/// Retourne le type du composant.
		/// </summary>
		/// <param name="typeAsString"></param>
		/// <returns></returns>
		public static ComponentIfmType GetComponentType(string typeAsString)
		{
			// The switch on strings is an exact, case-sensitive match. For example, "TRGField"
			// returns Field, but "trgfield" matches no case and falls through to Unknown. A null
			// argument matches no case either and also ends at Unknown.
			switch (typeAsString)
			{
				#region Form
				case CLASSNAME_FORM:
					return ComponentIfmType.Form;
				#endregion Form

				#region Report
				case CLASSNAME_REPORT:
					return ComponentIfmType.Report;
				#endregion

				#region Rubrique interne
				case CLASSNAME_STRUCTURE:
					return ComponentIfmType.Structure;
				#endregion Rubrique interne

				#region WPBody
				case CLASSNAME_WPBODY:
					return ComponentIfmType.WPBody;
				#endregion WP Body

				#region WPControl
				case CLASSNAME_WPCONTROL:
					return ComponentIfmType.WPControl;
				#endregion WP Control

				#region condition
				case CLASSNAME_CONDITION: return ComponentIfmType.Condition;
				#endregion condition

				#region itération
				case CLASSNAME_ITERATION: return ComponentIfmType.Iteration;
				#endregion itération

				#region Group
				case CLASSNAME_GROUP: return ComponentIfmType.Group;
				#endregion Group

				#region visual field
				/* Visual Fields */
				case CLASSNAME_VISUALDETAILFIELD: return ComponentIfmType.FieldDetail;
				// FieldArray is also returned for the check box array and list box array class
				// names further down. Type therefore cannot tell these three apart.
				case CLASSNAME_VISUALARRAYFIELD: return ComponentIfmType.FieldArray;
				case CLASSNAME_VISUALFIELD: return ComponentIfmType.Field;
				#endregion visual field

				#region Fields
					#region Data
				/* Data fields */
				case CLASSNAME_UNIQUE: return ComponentIfmType.DataUnique;
				case CLASSNAME_DETAIL: return ComponentIfmType.DataDetail;
				case CLASSNAME_ARRAY: return ComponentIfmType.DataArray;
				case CLASSNAME_ITERATE: return ComponentIfmType.DataIterate;
				case CLASSNAME_CALCUL: return ComponentIfmType.DataCalcul;
				case CLASSNAME_TOTAL: return ComponentIfmType.DataTotal;
				case CLASSNAME_TEXT: return ComponentIfmType.DataText;
					#endregion Data
				#endregion Fields

				#region Graph
				case CLASSNAME_GRAPH: return ComponentIfmType.Graphic;
				case CLASSNAME_INTERNALGRAPH: return ComponentIfmType.InternalGraphic;
				case CLASSNAME_SERIEGRAPH_POINT:
				case CLASSNAME_SERIEGRAPH_LINE:
				case CLASSNAME_SERIEGRAPH_FLINE:
				case CLASSNAME_SERIEGRAPH_VBARRE:
				case CLASSNAME_SERIEGRAPH_HBARRE:
				case CLASSNAME_SERIEGRAPH_ZONE:
				case CLASSNAME_SERIEGRAPH_SECTION:
					return ComponentIfmType.GraphicSerie;
				#endregion Graph

				#region check box
				// Both array variants collapse into FieldArray, the same value as TRGFieldArray,
				// while the single check box gets its own CheckBox value. Code that must tell a
				// check box array from a field array has to read TypeAsString instead of Type.
				case CLASSNAME_CHECKBOXARRAY: return ComponentIfmType.FieldArray;
				case CLASSNAME_LISTBOXARRAY: return ComponentIfmType.FieldArray;
				case CLASSNAME_CHECKBOX: return ComponentIfmType.CheckBox;
				#endregion check box

				#region Shape
				case CLASSNAME_SHAPE: return ComponentIfmType.Shape;
				case CLASSNAME_LINE: return ComponentIfmType.Line;
				case CLASSNAME_CONDSHAPE: return ComponentIfmType.ConditionShape;
				#endregion Shape

				#region Other
				case CLASSNAME_IDESIGN: return ComponentIfmType.IDesign;
				case CLASSNAME_IGENERATE: return ComponentIfmType.IGenerate;
				// The new page class name is reported under a differently named value, PageJump.
				case CLASSNAME_NEWPAGE: return ComponentIfmType.PageJump;
				#endregion Other

				#region WP
				/* Word Processing */
				case CLASSNAME_LISTBOX: return ComponentIfmType.ListBox;
				case CLASSNAME_IMAGE: return ComponentIfmType.Image;
				case CLASSNAME_BARCODE: return ComponentIfmType.CodeBarre;
				#endregion Word Processing
			}
			// Every string not listed above ends here, including null, the empty string and the
			// CLASSNAME_UNKNOWN text.
			return ComponentIfmType.Unknown;
		}

		/// <summary>
		/// Turns a native field type name into NatifFieldType by exact match. For example,
		/// "rgdtCurrency" gives Currency, while null or an unlisted name gives None.
		/// </summary>
		public static NatifFieldType GetFieldType(string fieldTypeName)
		{
			switch (fieldTypeName)
			{
				case FieldTYPE_ALPHA: return NatifFieldType.Alpha;
				case FieldTYPE_LISTBOX: return NatifFieldType.ListBox;
				case FieldTYPE_NUM: return NatifFieldType.Numeric;
				case FieldTYPE_CURRENCY: return NatifFieldType.Currency;
				// The date time name maps to the member spelled DataTime.
				case FieldTYPE_DATE: return NatifFieldType.DataTime;
				case FieldTYPE_IMAGE: return NatifFieldType.Image;
				default: return NatifFieldType.None;
			}
		}

		/// <summary>
		/// Two components are equal when their names are equal, even if their class names differ. A
		/// null argument is never equal.
		/// </summary>
		public bool Equals(NativeReportComponent other)
		{
			if (other == null)
			{
				return false;
			}
			// String equality here is ordinal and case-sensitive, so "Field1" and "field1" are
			// different components.
			return this.Name == other.Name;
		}
	}
}
