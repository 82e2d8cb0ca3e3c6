#if CODE_ANALYSIS
using System.Diagnostics.CodeAnalysis; 
#endif
using System;
using System.Globalization;
using System.Linq;

using Lanlavik.Reporting.ReportDescription;

namespace Lanlavik.Reporting.Designing.IO
{
    /// <summary>
    /// Represents all informations loaded for a single field from a designer elements file.
    /// </summary>
    public class FieldDesignInfo
    {
        /// <summary>
        /// Name of a field.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Name of iteration if the field is linked to an iteration.
        /// </summary>
        public string IterationName { get; internal set; }

        /// <summary>
        /// Complet name of the field with name of the iteration for make the difference between fields of different iteration with the same names.
        /// </summary>
        public string CompletName
        {
            get
            {
                if (string.IsNullOrEmpty(IterationName))
                    return Name;
                else
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", IterationName, Name);
            }
        }

        /// <summary>
        /// Description (title) of a field, wait for example "Code agence".
        /// </summary>
        public string Description { get; internal set; }

        /// <summary>
        /// Type of a field. This type is used for understand what direct kind of a field.
        /// </summary>
        public FieldType FieldType { get; internal set; }

        /// <summary>
        /// Kinds used for understand how a field can be used.
        /// </summary>
        public FieldKinds FieldKinds { get; internal set; }

        /// <summary>
        /// Format of a field that said how the value of this field can be show.
        /// </summary>
        public string Format { get; internal set; }

        /// <summary>
        /// Max length of a field if a field accepts a max length.
        /// </summary>
        public int MaxLength { get; internal set; }

        /// <summary>
        /// Said if a field can be edited in the preview if the value given by the run-time are not correct.
        /// </summary>
        public bool CanEdit { get; internal set; }

        /// <summary>
        /// Indicate if the field contains a rich text (RTF).
        /// </summary>
        public TypeRtf TypeRtf { get; internal set; }

        /// <summary>
        /// Initialize an instance with a default values for an unique field.
        /// </summary>
        public FieldDesignInfo()
        {
            Name = string.Empty;
            IterationName = string.Empty;
            Description = string.Empty;
            FieldType = FieldType.None;
            FieldKinds = FieldKinds.None;
            Format = string.Empty;
            MaxLength = 0;
            CanEdit = false;
            TypeRtf = TypeRtf.None;
        }

        /// <summary>
        /// Loads informations off a definition given to create an instance.
        /// </summary>
        /// <remarks>
        /// The definition cann't be empty else an exception is throw because any informations can't be retreived. 
        /// Also the definition should contain minix 3 informations to be interpretable.
        /// </remarks>
        /// <param name="definition">Informations about an entry to use to retreive linking to an iteration</param>
        /// <returns>The internal instance of a new field information container.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        public static FieldDesignInfo Deserialize(string definition)
        {
            if (string.IsNullOrEmpty(definition))
                throw new ArgumentNullException("definition", "A definition must be given for create an information's field.");
            string[] args = definition.Split(new char[] { DesignerElementsReader.SeparatorNameAndValueEntry, DesignerElementsReader.SeparatorValuesOfEntry });
            if (args.Length < 3)
                throw new ArgumentException("A definition must contain 3 informations for create an information's field.", "definition");

            FieldDesignInfo field = new FieldDesignInfo();
            field.Name = args[0];
            field.Description = args[1];

            //Type of a field must be an unit char. 
            switch (args[2][0])
            {
                case DesignerElementsReader.AlphaType_ValueEntry:
                    field.FieldType = FieldType.Alpha;
                    break;
                case DesignerElementsReader.CurencyType_ValueEntry:
                    field.FieldType = FieldType.Currency;
                    break;
                case DesignerElementsReader.DateType_ValueEntry:
                    field.FieldType = FieldType.Date;
                    break;
                case DesignerElementsReader.ImagType_ValueEntry:
                    field.FieldType = FieldType.Image;
                    break;
                case DesignerElementsReader.ListType_ValueEntry:
                    field.FieldType = FieldType.Dynamic;
                    break;
                case DesignerElementsReader.NumType_ValueEntry:
                    field.FieldType = FieldType.Numerical;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("definition", "The part of definition about field's type is not valid.");
            }
            //Image is differently from other types because just 3 args has also the format not set.
            if (field.FieldType == FieldType.Image)
                return field;

            //If there is not others informations about a type whom are not image.
            if (args.Length < 4)
                return field;
            field.Format = args[3];

            //If there is not others informations.
            if (args.Length < 5)
                return field;
            int maxLength;
            if (int.TryParse(args[4], out maxLength))
                field.MaxLength = maxLength;

            //If there is not others informations.
            if (args.Length < 6)
                return field;
            field.CanEdit = args[5].Equals(DesignerElementsReader.ValueTrue, StringComparison.InvariantCultureIgnoreCase);

            //If there is not others informations.
            if (args.Length < 7)
                return field;
            if (args[6].Equals(DesignerElementsReader.ValueTrue, StringComparison.InvariantCultureIgnoreCase))
                //The unique field is also used as an iteration field.
                field.FieldKinds = FieldKinds.UniqueIteration;
            else
                field.FieldKinds = FieldKinds.Unique;

            //If there is not others informations.
            if (args.Length < 8)
                return field;
            if (args[7].Equals(DesignerElementsReader.ValueTrue, StringComparison.InvariantCultureIgnoreCase))
            {
                if (field.FieldKinds != FieldKinds.UniqueIteration)
                    field.FieldKinds = FieldKinds.UniqueSort;
                else
                    field.FieldKinds = FieldKinds.Unique;
            }
            else if (field.FieldKinds != FieldKinds.UniqueIteration)
                field.FieldKinds = FieldKinds.Unique;

            //If there is not others informations.
            if (args.Length < 9)
                return field;
            if (args[8].Equals(DesignerElementsReader.ValueTrue, StringComparison.InvariantCultureIgnoreCase))
            {
                //If there is not others informations.
                if (args.Length < 10 || !args[9].Equals(DesignerElementsReader.ValueOne, StringComparison.InvariantCultureIgnoreCase))
                    field.TypeRtf = Reporting.Designing.TypeRtf.Simple;
                else
                    field.TypeRtf = Reporting.Designing.TypeRtf.Advanced;
            }
            else
                field.TypeRtf = Reporting.Designing.TypeRtf.None;
            return field;
        }
    }
}
