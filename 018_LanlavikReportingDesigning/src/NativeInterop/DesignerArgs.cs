using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;

using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Designing.NativeInterop
{

    /// <summary>
    /// Arguments de commandes designer reçues depuis le native.
    /// </summary>
    public class ReceivedDesignerCommandArgs : CommandArgs
    {
        #region ReadFromSeparatedValue

        /// <summary>
        /// Lis la valeur à partir de la forme séparée.
        /// </summary>
        internal virtual void ReadFromSeparatedValue(string value, NativeDesigner nativeDesigner) { }

        #endregion

        #region WriteToSeparatedValue

        /// <summary>
        /// Retourne les dimensions sous forme d'une variable séparées.
        /// </summary>
        internal virtual string WriteToSeparatedValue(bool isHandled) {
            // Base reply: an empty string for commands that send nothing back.
            return string.Empty;
        }

        #endregion
    }

    /// <summary>
    /// Argument pour le besoin d'un affichage d'un style d'affichage.
    /// </summary>
    public class NeedDesignDisplayFormatStyleCommandArgs : ReceivedDesignerCommandArgs
    {
        #region Properties

        /// <summary>
        /// Type de donnée pour lequel il faut définir le style
        /// </summary>
        public DataType DataType { get; private set; }

        /// <summary>
        /// Index de la dimension
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Indique si il existe
        /// </summary>
        public bool IsExist { get; set; }

        /// <summary>
        /// Chaine de caratère représentant le style
        /// </summary>
        public string Style { get; set; }

        /// <summary>
        /// Restitution du style
        /// </summary>
        public string Description { get; set; }
        #endregion

        /// <summary>
        /// The designer is only checked for null here; it is not otherwise used in this parsing.
        /// </summary>
        internal override void ReadFromSeparatedValue(string value, NativeDesigner nativeDesigner) {
            if (nativeDesigner == null) {
                throw new ArgumentException("This eventArgs ('NeedDesignDisplayFormatStyleCommandArgs') must be receive a 'NativeDesigner' object.", "nativeDesigner");
            }

            // Expected layout: data type number, then dimension index. Fewer than two parts throws
            // IndexOutOfRangeException; a non-numeric part throws FormatException.
            string[] values = value.Split(new string[] { "%#&" }, StringSplitOptions.None);
            //DataType
            DataType = (DataType)Convert.ToInt32(values[0], CultureInfo.InvariantCulture);
            //Index
            Index = Convert.ToInt32(values[1], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reply layout: handled flag, then when handled: exists flag, style, description. Example:
        /// "Y%#&amp;N%#&amp;style%#&amp;desc" if GetYesNoValue yields Y and N. A style or
        /// description containing "%#&amp;" would shift the native side's parsing.
        /// </summary>
        internal override string WriteToSeparatedValue(bool isHandled) {
            var sb = new StringBuilder();
            sb.Append(CommandArgs.GetYesNoValue(isHandled));
            if (isHandled == true) {
                sb.Append("%#&");
                sb.Append(GetYesNoValue(IsExist));
                sb.Append("%#&");
                sb.Append(Style);
                sb.Append("%#&");
                sb.Append(Description);
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Argument pour le besoin d'un affichage d'un field
    /// </summary>
    public class NeedFieldCommandArgs : ReceivedDesignerCommandArgs
    {
        #region Properties

        /// <summary>
        /// Résultat du click du bouton commande (Ok/ Annuler/ etc...)
        /// </summary>
        public DesignCommandResult DesignCommandResult { get; set; }

        /// <summary>
        /// Nom du field
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description du field
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Path de l'itération du field
        /// </summary>
        public string IterationPath { get; set; }

        /// <summary>
        /// Type d'item du field
        /// </summary>
        public string DisplayFormat { get; set; }

        /// <summary>
        /// Type de field (représenté par un entier pour l'interop)
        /// </summary>
        public int FieldType { get; set; }

        /// <summary>
        /// Type de field (représenté par un entier pour l'interop)
        /// </summary>
        public int FieldKinds { get; set; }

        /// <summary>
        /// Longeur de chaine max si le type est défini comme tel
        /// </summary>
        public int MaxCharLength { get; set; }

        /// <summary>
        /// Affichable en mode édition ou non
        /// </summary>
        public bool IsEditable { get; set; }

        /// <summary>
        /// Autorise la saisie de texte enrichi
        /// </summary>
        public bool IsRichTextAllowed { get; set; }

        /// <summary>
        /// La saisie enrichi est de type S / R
        /// </summary>
        public bool IsAdvancedRichText { get; set; }

        /// <summary>
        /// Nom d'itération du field
        /// </summary>
        public string IterationName { get; private set; }

        /// <summary>
        /// Nom Alias d'itération du field
        /// </summary>
        public string IterationAlias { get; private set; }

        /// <summary>
        /// Nom réservé d'itération du field
        /// </summary>
        public string IterationReservedName { get; private set; }

        /// <summary>
        /// Description d'itération du field
        /// </summary>
        public string IterationDescription { get; private set; }

        /// <summary>
        /// Nom du path trouvé
        /// </summary>
        public string IterationNameFound { get; private set; }

        /// <summary>
        /// Indique si il faut chercher une itération avec le même nom.
        /// </summary>
        public bool IsFindHomonym { get; private set; }

        #endregion

        #region Methodes

        /// <summary>
        /// Lecture des données à partir d'une valeur séparé.
        /// </summary>
        internal override void ReadFromSeparatedValue(string value, NativeDesigner nativeDesigner) {
            // Only checked for null; parsing below does not use the designer.
            if (nativeDesigner == null) {
                throw new ArgumentException("This eventArgs ('NeedFieldCommandArgs') must be receive a 'NativeDesigner' object.", "nativeDesigner");
            }

            // Expects at least 16 parts, in the order read below; fewer throws
            // IndexOutOfRangeException, and extra parts are ignored.
            string[] values = value.Split(new string[] { "%#&" }, StringSplitOptions.None);

            // Reset on each read so a result from an earlier exchange is not sent back.
            DesignCommandResult = DesignCommandResult.None;

            //Name
            Name = values[0];

            //Description
            Description = values[1];

            //IterationPath
            IterationPath = values[2];

            //DisplayFormat
            DisplayFormat = values[3];

            //FieldType
            int fieldType = 0;
            // Numeric parts fall back to 0 when unparsable or empty instead of throwing; the
            // default int.TryParse uses the current culture.
            if (int.TryParse(values[4], out fieldType)) {
                FieldType = fieldType;
            }
            else {
                FieldType = 0;
            }

            int fieldKinds = 0;
            if (int.TryParse(values[5], out fieldKinds)) {
                FieldKinds = fieldKinds;
            }
            else {
                FieldKinds = 0;
            }

            //MaxCharLength
            int maxCharLength = 0;
            if (int.TryParse(values[6], out maxCharLength)) {
                MaxCharLength = maxCharLength;
            }
            else {
                MaxCharLength = 0;
            }

            // IsEditable
            IsEditable = GetTrueFalseValue(values[7]);

            //IsRichTextAllowed
            IsRichTextAllowed = GetTrueFalseValue(values[8]);

            //IsAdvancedRichText
            IsAdvancedRichText = GetTrueFalseValue(values[9]);

            //IterationName
            IterationName = values[10];

            //IterationAlias
            IterationAlias = values[11];

            //IterationReservedName
            IterationReservedName = values[12];

            //IterationDescription
            IterationDescription = values[13];

            //IterationPathFound
            IterationNameFound = values[14];

            //IsFindHomonym
            IsFindHomonym = GetTrueFalseValue(values[15]);
        }

        /// <summary>
        /// The reply echoes only the first ten inbound fields, minus iteration details and the
        /// homonym flag, and puts the dialog result right after the handled flag.
        /// </summary>
        internal override string WriteToSeparatedValue(bool isHandled) {
            var sb = new StringBuilder();
            sb.Append(CommandArgs.GetYesNoValue(isHandled));
            if (isHandled == true) {
                sb.Append("%#&");
                // Result code sent to the native side: 2 = cancel, 1 = validate, 0 = anything
                // else, including None.
                if (DesignCommandResult == DesignCommandResult.Cancel) {
                    sb.Append(2);
                }
                else if (DesignCommandResult == DesignCommandResult.Validate) {
                    sb.Append(1);
                }
                else {
                    sb.Append(0);
                }

                sb.Append("%#&");
                sb.Append(Name);
                sb.Append("%#&");
                sb.Append(Description);
                sb.Append("%#&");
                sb.Append(IterationPath);
                sb.Append("%#&");
                sb.Append(DisplayFormat);
                sb.Append("%#&");
                sb.Append(FieldType);
                sb.Append("%#&");
                sb.Append(FieldKinds);
                sb.Append("%#&");
                sb.Append(MaxCharLength);
                sb.Append("%#&");
                sb.Append(GetYesNoValue(IsEditable));
                sb.Append("%#&");
                sb.Append(GetYesNoValue(IsRichTextAllowed));
                sb.Append("%#&");
                sb.Append(GetYesNoValue(IsAdvancedRichText));
            }

            return sb.ToString();
        }

        #endregion
    }

    /// <summary>
    /// Argument pour le besoin d'un affichage d'un style graphique.
    /// </summary>
    public class NeedDesignGraphicStyleCommandArgs : ReceivedDesignerCommandArgs
    {
        #region Properties

        /// <summary>
        /// Indique si il existe
        /// </summary>
        public bool IsExist { get; set; }

        /// <summary>
        /// Nom du style
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description du style
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Style des lignes
        /// </summary>
        public Lanlavik.Reporting.Data.ReportDescription.Graphic.LineStyle? LineStyle { get; set; }

        /// <summary>
        /// Couleur des lignes
        /// </summary>
        public int? LineColor { get; set; }

        /// <summary>
        /// Style de forme
        /// </summary>
        public Lanlavik.Reporting.Data.ReportDescription.Graphic.ShapeStyle? ShapeStyle { get; set; }

        /// <summary>
        /// Couleur de forme
        /// </summary>
        public int? ShapeColor { get; set; }

        /// <summary>
        /// Courbure des coins de forme
        /// </summary>
        public uint? ShapeCornerCurve { get; set; }

        #endregion

        #region Methodes

        /// <summary>
        /// Reply only; this class inherits the base no-op read. Null optional values are sent as
        /// empty parts so every position stays in place for the native parser.
        /// </summary>
        internal override string WriteToSeparatedValue(bool isHandled) {
            var sb = new StringBuilder();
            sb.Append(CommandArgs.GetYesNoValue(isHandled));
            if (isHandled == true) {
                sb.Append("%#&");
                sb.Append(GetYesNoValue(IsExist));
                sb.Append("%#&");
                sb.Append(Name);
                sb.Append("%#&");
                sb.Append(Description == null ? string.Empty : Description);
                sb.Append("%#&");
                // Enums and numbers are written as invariant-culture integers so the native side
                // gets no culture-specific formatting.
                sb.Append(LineStyle == null ? string.Empty : Convert.ToString((int)LineStyle.Value, CultureInfo.InvariantCulture));
                sb.Append("%#&");
                sb.Append(LineColor == null ? string.Empty : Convert.ToString(LineColor.Value, CultureInfo.InvariantCulture));
                sb.Append("%#&");
                sb.Append(ShapeStyle == null ? string.Empty : Convert.ToString((int)ShapeStyle.Value, CultureInfo.InvariantCulture));
                sb.Append("%#&");
                sb.Append(ShapeColor == null ? string.Empty : Convert.ToString(ShapeColor.Value, CultureInfo.InvariantCulture));
                sb.Append("%#&");
                sb.Append(ShapeCornerCurve == null ? string.Empty : Convert.ToString(ShapeCornerCurve.Value, CultureInfo.InvariantCulture));
            }

            return sb.ToString();
        }

        #endregion
    }


    /// <summary>
    /// Argument pour le besoin d'un affichage d'un iteration.
    /// </summary>
    public class NeedIterationCommandArgs : ReceivedDesignerCommandArgs
    {
        #region Properties

        /// <summary>
        /// Résultat du click du bouton commande (Ok/ Annuler/ etc...)
        /// </summary>
        public DesignCommandResult DesignCommandResult { get; set; }

        /// <summary>
        /// Path de l'itération
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Nom réel de l'itération
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// Nom réservé de l'itération
        /// </summary>
        public string ReservedName { get; set; }

        /// <summary>
        /// Description de l'itération
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Nom du path trouvé
        /// </summary>
        public string NameFound { get; set; }

        #endregion

        #region Methodes

        /// <summary>
        /// Lecture des données à partir d'une valeur séparé.
        /// </summary>
        internal override void ReadFromSeparatedValue(string value, NativeDesigner nativeDesigner) {
            // The message names NeedFieldCommandArgs, though this is the iteration command.
            if (nativeDesigner == null) {
                throw new ArgumentException("This eventArgs ('NeedFieldCommandArgs') must be receive a 'NativeDesigner' object.", "nativeDesigner");
            }

            // Expects at least five parts: path, alias, reserved name, description, found name;
            // fewer throws IndexOutOfRangeException.
            string[] values = value.Split(new string[] { "%#&" }, StringSplitOptions.None);

            // Reset so a reply never carries a result from an earlier exchange.
            DesignCommandResult = DesignCommandResult.None;

            //Path
            Name = values[0];

            //Alias
            Alias = values[1];

            //ReservedName
            ReservedName = values[2];

            //Description
            Description = values[3];

            //PathFound
            NameFound = values[4];
        }

        /// <summary>
        /// Reply layout: handled flag, then when handled: result code (2 cancel, 1 validate, 0
        /// other) and the five iteration strings in read order.
        /// </summary>
        internal override string WriteToSeparatedValue(bool isHandled) {
            var sb = new StringBuilder();
            sb.Append(CommandArgs.GetYesNoValue(isHandled));
            if (isHandled == true) {
                sb.Append("%#&");
                if (DesignCommandResult == DesignCommandResult.Cancel) {
                    sb.Append(2);
                }
                else if (DesignCommandResult == DesignCommandResult.Validate) {
                    sb.Append(1);
                }
                else {
                    sb.Append(0);
                }

                sb.Append("%#&");
                sb.Append(Name);
                sb.Append("%#&");
                sb.Append(Alias);
                sb.Append("%#&");
                sb.Append(ReservedName);
                sb.Append("%#&");
                sb.Append(Description);
                sb.Append("%#&");
                sb.Append(NameFound);
            }

            return sb.ToString();
        }

        #endregion
    }

}
