/*
 * Reads a ReportData XML file or stream forward-only with an XmlTextReader. It first loads the
 * metadata: the version check, background image names, display formats, display format overloads,
 * graphic styles, and the unique and detail field values. Callers then pull containers one at a
 * time through ReadIteration, ReadDetail or ReadArray, all of which go through ReadContainer.
 * ReadContainer keeps a stack of open containers so that each Line's field values land in
 * _fieldValues and attach to the innermost one. Every forward step goes through InternalRead,
 * which raises NextPartReportData on a DataTimeoutBreak element; the handler either swaps in the
 * next part file, positioned at its DataTimeoutContinue, or the reader is disposed and reading
 * stops. LoadReportData must be called before any read method.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Data.ReportDescription.Graphic;
using Lanlavik.Reporting.ReportDescription;
using System.Globalization;
using Lanlavik.Reporting.Data.Behaviors.Request;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using System.IO;

namespace Lanlavik.Reporting.Data.IO.ReportData
{
    #region Classes

    /// <summary>
    /// Fonctions de lecture du flux ReportData.
    /// </summary>
    internal class ReportDataReader : DisposableBase
    {
        #region Constantes

        #region Tag

        /// <summary>
        /// Root element; ControlVersionReportDataFile moves to the first element with this name and
        /// checks its Version attribute.
        /// </summary>
        internal const string ReportTag = "Report";

        internal const string VersionAttribut = "Version";

        /// <summary>
        /// Used as an element name, not as an attribute: ReadBackgroundImage reads consecutive
        /// elements with this name, and each one's text holds names split by BackgroundSeparator.
        /// </summary>
        internal const string BackgroundAttribut = "BackGroundId";

        /// <summary>
        /// A Version attribute that parses to an integer below this value rejects the stream, so
        /// "0" fails while "1" and "2" pass.
        /// </summary>
        internal const int MinimumReportDataVersion = 1;

        internal const char BackgroundSeparator = ';';

        internal const string UniqueFieldsTag = "UniqueFields";

        /// <summary>
        /// Read from an empty String or ListBox Value element to decide between a null value and an
        /// empty string.
        /// </summary>
        internal const string FieldWithValueAttribute = "HasValue";

        internal const string DetailFieldsTag = "DetailFields";

        internal const string FieldsTag = "Fields";

        internal const string FieldTag = "Field";

        private const string IterationTag = "Iteration";

        internal const string LineTag = "Line";

        /// <summary>
        /// Reaching an element with this name, through any read, raises NextPartReportData so the
        /// caller can supply the next part file.
        /// </summary>
        internal const string DataTimeoutBreakTag = "DataTimeoutBreak";

        /// <summary>
        /// Marks where a continuation part resumes: ReadToContinue skips the start of a new part up
        /// to this element, and IsBeginReportDataFile uses it to detect a non-first part.
        /// </summary>
        internal const string DataTimeoutContinueTag = "DataTimeoutContinue";

        /// <summary>
        /// Iteration, Detail and Array elements are handled identically as containers by
        /// ReadContainer and ReadToContinue.
        /// </summary>
        private const string DetailTag = "Detail";

        private const string ArrayTag = "Array";

        /// <summary>
        /// Attribute read from a Line element when ReadDetail asks for it; its value is returned as
        /// the detail wording.
        /// </summary>
        internal const string WordingAttribute = "Wording";

        private const string GraphicStyleAttribute = "GraphicStyle";

        private const string ValueTag = "Value";

        /// <summary>
        /// Same text as WordingAttribute but matched as a child element of Field, where it fills
        /// ListBoxFieldData.Wording.
        /// </summary>
        private const string WordingValueTag = "Wording";

        private const string LabelTag = "Label";

        internal const string DisplayFormatsTag = "DisplayFormats";

        private const string DisplayFormatTag = "DisplayFormat";

        private const string NameAttribute = "Name";

        /// <summary>
        /// Shared by Field, container and GraphicStyle elements; an empty or missing Id makes
        /// ReadField and ReadGraphicStyle return null.
        /// </summary>
        internal const string IdAttribute = "Id";

        internal const string TypeAttribute = "Type";

        internal const string SourceTypeAttribute = "Source";

        /// <summary>
        /// Parsed into ImageFieldData.MaxTileLength; a missing or non-numeric value leaves 0.
        /// </summary>
        internal const string MaxLengthTileAttribute = "MaxLengthTile";

        /// <summary>
        /// Despite the name, matched as a child element of Field whose text becomes
        /// FieldData.GraphicStyleId.
        /// </summary>
        private const string IdGraphicStyleOnFieldAttribute = "GraphicStyleId";

        // Surcharges de Formats d'affichage
        internal const string OverloadDisplayFormatsTag = "OverloadDisplayFormats";

        private const string OverloadDisplayFormatTag = "OverloadDisplayFormat";

        /// <summary>
        /// Same attribute text as TypeAttribute; both Type and Kind must parse to non-zero enum
        /// values for an overload to be kept.
        /// </summary>
        private const string OverloadTypeAttribute = "Type";

        private const string OverloadKindAttribute = "Kind";

        private const string OverloadValueTag = "Value";

        // Liste des Styles
        internal const string GraphicStylesTag = "GraphicStyles";

        /// <summary>
        /// Initialize passes the same text as a literal when reading the GraphicStyles section.
        /// </summary>
        private const string GraphicStyleTag = "GraphicStyle";

        private const string LineColorTag = "LineColor";

        private const string LineStyleTag = "LineStyle";

        private const string ShapeColorTag = "ShapeColor";

        private const string ShapeStyleTag = "ShapeStyle";

        private const string ShapeCurveTag = "ShapeCurve";

        private const string FontTag = "Font";

        /// <summary>
        /// Values are hexadecimal ARGB integers parsed with NumberStyles.HexNumber.
        /// </summary>
        private const string ColorAttribute = "Color";

        private const string StyleAttribute = "Style";

        /// <summary>
        /// Font size, parsed as a float with the invariant culture, so "10.5" is read as ten and a
        /// half.
        /// </summary>
        private const string SizeAttribute = "Size";

        #endregion Tag

        #endregion Constantes

        #region Variables

        /// <summary>
        /// Null before loading, after disposal, or after a DataTimeoutBreak finds no next part;
        /// every read loop checks it, so nulling it ends all reading.
        /// </summary>
        private XmlTextReader _reader;

        // '_imbricationContainers' contient les itérations parentes (au moment de la lecture) imbriquées (en cours d'analyse)
        // il y a équilibre entre l'ouverture ("push") et la fermeture des itérations ("pop")
        // La dernière itération en cours est au sommet de la pile de façon à rattacher les éléments à cette itération (en attente de lecture par exemple)
        private Stack<Iteration> _imbricationContainers;

        /// <summary>
        /// Dictionnaire de la liste des valeurs de champs dans l'itération en cours.
        /// </summary>
        private Dictionary<string, FieldData> _fieldValues;

        #region Mode d'affichage

        /// <summary>
        /// Dictionnaire de la liste de formatages.
        /// </summary>
        private Dictionary<FieldType, Collection<DisplayFormatStyle>> _displayFormats;

        /// <summary>
        /// Built from the OverloadDisplayFormats section; the property getter turns an empty
        /// collection into null.
        /// </summary>
        private DisplayFormatOverloadCollection _displayFormatOverloads;

        // Liste des GraphicStyles présent dans le ReportData
        private Collection<GraphicStyle> _graphicStyles;

        #endregion Mode d'affichage

        /// <summary>
        /// Liste des backgrounds du ReportData.
        /// </summary>
        private Dictionary<int, string> _backgroundIds;
        
        #endregion Variables

        #region Delegates/events

        /// <summary>
        /// Delegate interne permet de gérer la lecture des ReportData.
        /// </summary>
        public event EventHandler<NextPartReportDataEventArgs> NextPartReportData;

        #endregion Delegates/events
        
        #region Accesseurs et mutateurs publics

        /// <summary>
        /// Liste des formats d'affichage.
        /// </summary>
        public Collection<DisplayFormatStyle> DisplayFormats
        {
            // Flattens the per-type groups into one list: the types follow dictionary enumeration
            // order, and each type's formats keep their read order. Two Numeric formats and one
            // DateTime format give three items. The result is null when no DisplayFormats section
            // was read or the section yielded nothing.
            get
            {
                Collection<DisplayFormatStyle> items = null;

                if (_displayFormats != null && _displayFormats.Count == 0)
                {
                    // Side effect: an empty dictionary is discarded, so later calls return null
                    // straight away.
                    _displayFormats = null;
                }
                else if (_displayFormats != null)
                {
                    // Transfert de l'ensemble des Formats par type dans la liste DisplayFormats
                    items = new Collection<DisplayFormatStyle>();
                    // ToList snapshots the groups before flattening; the getter builds a new
                    // collection on every call.
                    foreach (Collection<DisplayFormatStyle> formatStyles in _displayFormats.Values.ToList())
                    {
                        foreach (DisplayFormatStyle formatStyle in formatStyles)
                        {
                            items.Add(formatStyle);
                        }
                    }
                }

                return items;
            }
        }

        /// <summary>
        /// Liste des surcharges d'affichage.
        /// </summary>
        public DisplayFormatOverloadCollection DisplayFormatOverloads
        {
            // Same empty-to-null rule as DisplayFormats, so callers only ever see null or a
            // non-empty collection.
            get
            {
                if (_displayFormatOverloads != null && _displayFormatOverloads.Count == 0)
                {
                    _displayFormatOverloads = null;
                }

                return _displayFormatOverloads;
            }
        }

        /// <summary>
        /// Liste des styles graphiques.
        /// </summary>
        public Collection<GraphicStyle> GraphicStyles
        {
            // Same empty-to-null rule; the collection holds only styles that had both an Id and a
            // Label.
            get
            {
                if (_graphicStyles != null && _graphicStyles.Count == 0)
                {
                    _graphicStyles = null;
                }

                return _graphicStyles;
            }
        }

        /// <summary>
        /// Id's des images communes.
        /// </summary>
        public Dictionary<int, string> BackgroundIds
        {
            // Keys start at 1 and run on across all BackGroundId elements; each Initialize
            // replaces the dictionary, including the one for a continuation part.
            get
            {
                return _backgroundIds;
            }
        }

        /// <summary>
        /// Collection de description des valeurs de champ dans l'itération en cours.
        /// </summary>
        public Dictionary<string, FieldData> FieldValues
        {
            // After loading, this holds the unique and detail fields; each Line read by
            // ReadContainer replaces it with a new dictionary holding only that line's fields.
            get { return _fieldValues; }
        }

        #endregion Accesseurs et mutateurs publics

        #region Méthodes statiques internes

        /// <summary>
        /// Permet de savoir si le ReportData commence au premier Container.
        /// </summary>
        /// <param name="reportDataFilePath"></param>
        /// <returns></returns>
        internal static BusinessResult<bool> IsBeginReportDataFile(string reportDataFilePath)
        {
            // Initialisation de la valeur de retour
            BusinessResult<bool> isBeginReportDataFileResult = new BusinessResult<bool>()
            {
                Value = false
            };

            // Le fichier ne doit pas être null ou empty
            // Et le fichier doit éxister
            if (!string.IsNullOrEmpty(reportDataFilePath)
                && File.Exists(reportDataFilePath))
            {
                // Lecteur temporaire
                using (ReportDataReader reportDataReader = new ReportDataReader())
                {
                    // Chargement des infos de description du flux
                    reportDataReader.LoadReportData(reportDataFilePath);

                    // S'il y a un problème de chargement le reader est null
                    while (reportDataReader._reader != null && reportDataReader._reader.Name != DataTimeoutContinueTag && reportDataReader.InternalRead())
                    {
                    }

                    // The scan stops on DataTimeoutContinue, at the end of the stream, or when the
                    // reader is disposed (for example on a DataTimeoutBreak with no handler). Only
                    // the first case marks the file as a continuation part. Initialize has usually
                    // stopped on that tag already, because its first-load skip also halts on it.
                    if (reportDataReader._reader != null && reportDataReader._reader.Name == DataTimeoutContinueTag)
                    {
                        isBeginReportDataFileResult.Value = false;
                    }
                    else
                    {
                        isBeginReportDataFileResult.Value = true;
                    }
                }
            }

            // An empty path or a missing file leaves the initial false, while an invalid version
            // makes LoadReportData throw, and that exception leaves this method.
            return isBeginReportDataFileResult;
        }

        #endregion Méthodes statiques internes

        #region Méthodes privées

        #region Lecture des métadonnées

        /// <summary>
        /// Returns false only when the first Report element has a Version attribute that is not an
        /// integer or is below MinimumReportDataVersion. A missing Report element or Version
        /// attribute counts as valid. For example "1.5" and "0" fail, while "3" passes.
        /// </summary>
        private bool ControlVersionReportDataFile()
        {
            string version = string.Empty;

            // ReadToFollowing advances the shared reader, so the next metadata step starts from
            // the Report element, or from the end of the stream when Report is absent.
            if (_reader.ReadToFollowing(ReportTag) && _reader.Name == ReportTag)
            {
                if (_reader.MoveToAttribute(VersionAttribut))
                {
                    version = _reader.Value;
                    // Overwritten by TryParse; the initial -1 would fail the minimum check anyway.
                    int reportDataVersion = -1;

                    // on considère que si la version n'est
                    // pas un entier, elle est invalide
                    if (!int.TryParse(version, NumberStyles.Integer, CultureInfo.InvariantCulture, out reportDataVersion))
                    {
                        return false;
                    }

                    // important : on considère qu'un version
                    // 1 est valide
                    if (reportDataVersion < ReportDataReader.MinimumReportDataVersion)
                    {
                        return false;
                    }
                }
            }            

            return true;
        }

        #endregion Lecture des métadonnées

        #region Lecture du flux

        /// <summary>
        /// Permet de mettre à jours le flux en avançant jusqu'au prochain élément à lire, ignore les node types Text et EndElement.
        /// </summary>
        private bool InternalRead()
        {
            // Read is skipped at end of stream so that repeated calls stay at EOF.
            if (_reader != null && _reader.EOF == false)
            {
                _reader.Read();
            }
            
            // On vérifie ici grace à un event s'il y a un changement des données
            // Le nom de l'element doit être DataTimeoutBreak
            if (_reader != null && _reader.NodeType == System.Xml.XmlNodeType.Element && _reader.Name == DataTimeoutBreakTag)
            {
                // The handler can close _reader and open the next part, already positioned on its
                // DataTimeoutContinue, or it can set _reader to null. The check below therefore
                // applies to whichever reader is current afterwards.
                DoNextPartReportData();
            }
            
            // Permet de tester s'il reste des des données à lire
            return _reader != null
                && _reader.EOF != true
                && (_reader.ReadState == System.Xml.ReadState.Initial
                    || _reader.ReadState == System.Xml.ReadState.Interactive);
        }

        /// <summary>
        /// Lecture d'une seule itération a la racine du rapport.
        /// </summary>
        /// <param name="iterationRead">Récupère les infos des itérations.</param>
        /// <returns>Vrai si une ligne a été lue.</returns>
        private bool ReadContainer(string id, ref Iteration iterationRead)
        {
            // ni wording, ni attribut autre que Name
            string lineAttributeValue = null;
            // A null attribute name means no Line attribute is read, and the discarded value stays
            // null.
            return ReadContainer(id, null, out lineAttributeValue, ref iterationRead);
        }

        /// <summary>
        /// Advances until one of three stop events occurs: an empty container element, a Line
        /// inside an open container, or the end of a container. An opened non-empty container is
        /// pushed and reading goes on into its children. The method returns true only for a Line.
        /// iterationRead receives the new empty container, the stack top for a Line, or the popped
        /// container for an end. That value is cleared when its Id equals id, so null means the
        /// event belongs to the container the caller is already handling.
        /// </summary>
        private bool ReadContainer(string id, string lineAttributeName, out string lineAttributeValue, ref Iteration iterationRead)
        {
            // Starts null so that reaching the end of the stream without a stop event reports no
            // container.
            iterationRead = null;
            bool moveRead = true;
            bool lineRead = false;
            // Set by any of the three stop events to end the loop after the current node.
            bool hasAtLeastOneRead = false;
            lineAttributeValue = null;

            // Le nom de l'itérateur doit être lu en premier en dehors de la boucle de lecture
            if (_reader.NodeType != XmlNodeType.Element ||
                (_reader.Name != IterationTag && _reader.Name != DetailTag && _reader.Name != ArrayTag))
            {
                // Acceder au premier évènement de l'av6 
                moveRead = this.InternalRead();
            }

            // The loop also ends when the stream runs out or a part switch with no next file nulls
            // the reader.
            while (!hasAtLeastOneRead && moveRead && _reader != null)
            {
                switch (_reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Lecture de l'itération
                        if (_reader.Name == IterationTag || _reader.Name == DetailTag || _reader.Name == ArrayTag)
                        {
                            // Récupérer le nom de l'itération
                            string iterationName = _reader.MoveToAttribute(NameAttribute) ? _reader.Value : string.Empty;

                            // Récupérer l'id de l'itération
                            string iterationId = _reader.MoveToAttribute(IdAttribute) ? _reader.Value : string.Empty;

                            // The Iteration is created before the emptiness check so that an empty
                            // container can be reported immediately.
                            iterationRead = new Iteration(iterationId, iterationName);
                            // MoveToAttribute left the reader on an attribute; IsEmptyElement and
                            // the next Read need it back on the element.
                            _reader.MoveToElement();

                            // Non-empty containers are pushed only when they have an Id, while
                            // every container end pops the stack, so the stream is expected to
                            // give each non-empty container an Id.
                            if (!_reader.IsEmptyElement)
                            {
                                // Le compteur d'itération parent peut être cassé par la lecture partiellement du flux
                                // Donc on ne peut pas savoir à quelle itération des files se rattachent
                                // c'est à cause de cela que le flux doit avoir des id unique
                                if (!string.IsNullOrEmpty(iterationId))
                                {
                                    this._imbricationContainers.Push(iterationRead);
                                }

                                // Si l'itération n'est pas vide, il peut y avoir des données de '_fieldValues' à lire
                                // Donc le contenu doit être lu par la suite pour les sous Itérations ou Détails qui peuvent être imbriquées.
                                _reader.MoveToElement();
                            }
                            else
                            {
                                // An empty container is reported but never pushed, since no end
                                // element will follow to pop it.
                                hasAtLeastOneRead = true;

                                // On garde le même comportement entre les containers vides et non vides.
                                this.InternalRead();
                            }
                        }
                        else if (this._imbricationContainers.Count() > 0)
                        {
                            // l'itération qui vient d'être créée ne peut pas être vide

                            //chaque ligne appartient obligatoirement à une itération
                            if (_reader.Name == LineTag)
                            {
                                // Récupérer l'itération courante (on n'est pas censé devoir attendre une ligne pour créer un container).
                                iterationRead = this._imbricationContainers.Peek();

                                // lineAttributeName is null for iterations and arrays and is
                                // Wording for details; GetAttribute returns null when the
                                // attribute is absent.
                                if (_reader.HasAttributes && !string.IsNullOrEmpty(lineAttributeName))
                                {
                                    lineAttributeValue = _reader.GetAttribute(lineAttributeName);
                                }

                                // Lecture des valeurs des colonnes du container
                                this._fieldValues = new Dictionary<string, FieldData>();
                                // The reader is on Line rather than Fields, so ReadAllOfType
                                // searches forward to Fields, reads every Field, and leaves the
                                // reader one node past the closing Fields.
                                foreach (var fieldData in this.ReadAllOfType<FieldData>(FieldsTag, FieldTag, this.ReadField))
                                {
                                    // Keyed by Field.Name; two fields with the same name in one
                                    // line make Dictionary.Add throw ArgumentException.
                                    this._fieldValues.Add(fieldData.Field.Name, fieldData);
                                }

                                // A Line stops the loop with the reader already past its fields,
                                // so the next call starts from the following node.
                                hasAtLeastOneRead = true;
                                lineRead = true;
                            }
                        }

                        break;
                    // The reader stays on this end element; the next call's initial InternalRead
                    // moves past it because it is not an Element node.
                    case XmlNodeType.EndElement:
                        if ((_reader.Name == IterationTag || _reader.Name == DetailTag || _reader.Name == ArrayTag))
                        {
                            // With an empty stack, a container end still stops the loop and
                            // iterationRead keeps its previous value.
                            if (this._imbricationContainers.Count() > 0)
                            {
                                iterationRead = this._imbricationContainers.Pop();
                            }

                            hasAtLeastOneRead = true;
                        }

                        break;
                }

                // Only non-stop nodes advance here; each stop case has already placed the reader
                // where the next call should begin.
                if (!hasAtLeastOneRead)
                {
                    moveRead = this.InternalRead();
                }
            }

            // For example, when the caller passes "12" and the container "12" closes, the caller
            // receives null rather than its own container back.
            if (iterationRead != null && iterationRead.Id == id)
            {
                iterationRead = null;
            }

            // False for empty containers, container ends and end of stream, even when
            // iterationRead is set.
            return lineRead;
        }

        /// <summary>
        /// Expects the reader on a Field element. It reads the Id, Type, Source and MaxLengthTile
        /// attributes and picks ListBoxFieldData, ImageFieldData or FieldData from Type. It then
        /// consumes the children up to the Field end tag, filling the value, the ListBox wording
        /// and the style id. It returns null when the reader is not on Field or when Id or Type is
        /// missing, and in that case the children are left for the caller's loop to skip.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private FieldData ReadField()
        {
            FieldData fieldRead = null;
            string id = string.Empty;
            // Zero serves as "no type": an unparsed or zero Type makes the field be ignored.
            FieldType fieldType = 0;
            // Used only for Image fields when no Source attribute is given.
            ImageFieldDataSource imageSourceType = ImageFieldDataSource.BmpData;
            int maxTileLengthValue = 0;

            // Lecture du Field Data
            if (this._reader.Name == FieldTag)
            {
                // Lecture des attributs
                if (this._reader.MoveToAttribute(IdAttribute))
                {
                    id = this._reader.Value;
                }

                if (this._reader.MoveToAttribute(TypeAttribute))
                {
                    // Enum.Parse is case-sensitive, accepts numeric strings and throws
                    // ArgumentException for unknown names; that exception is not caught here.
                    fieldType = (FieldType)Enum.Parse(typeof(FieldType), this._reader.Value);
                }

                if (this._reader.MoveToAttribute(SourceTypeAttribute))
                {
                    imageSourceType = (ImageFieldDataSource)Enum.Parse(typeof(ImageFieldDataSource), this._reader.Value);
                }

                // int.TryParse already yields 0 on failure; the explicit reset keeps the same rule
                // visible.
                if (this._reader.MoveToAttribute(MaxLengthTileAttribute) && !int.TryParse(this._reader.Value, out maxTileLengthValue))
                {
                    maxTileLengthValue = 0;
                }

                // Both an Id and a known type are required before any child of the Field is read.
                if (!string.IsNullOrEmpty(id) && fieldType != 0)
                {
                    switch (fieldType)
                    {
                        case FieldType.ListBox:
                            fieldRead = new ListBoxFieldData(new Field(id) { FieldType = fieldType });
                            break;
                        case FieldType.Image:
                            // Only Image fields carry the source type and the tile length parsed
                            // above.
                            fieldRead = new ImageFieldData(new Field(id) { FieldType = fieldType }, imageSourceType)
                            {
                                //Construction des nouvelles Image Field avec une longueur de tuileage
                                MaxTileLength = maxTileLengthValue
                            };
                            break;
                        default:
                            fieldRead = new FieldData(new Field(id) { FieldType = fieldType });
                            break;
                    }

                    // Lecture de la valeur du champ
                    bool read = false;
                    // Each pass reads the next node; ReadString calls below consume the text, so
                    // the loop sees the Value end tags and ignores them.
                    while (!read && InternalRead() && this._reader != null)
                    {
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                if (_reader.Name == ValueTag)
                                {
                                    switch (fieldType)
                                    {
                                        case FieldType.String:
                                        case FieldType.ListBox:
                                            // ReadString concatenates the element's text content
                                            // and returns an empty string when there is none.
                                            string stringValue = this._reader.ReadString();

                                            // on protège la valeur vide qui devient null
                                            // sauf si on a le bon accès à la classe
                                            if (string.IsNullOrEmpty(stringValue) && _reader.HasAttributes && _reader.AttributeCount > 0)
                                            {
                                                // le contrôle d'attribut avec value fait partie des sécurités
                                                // du XSD mais on le reprend ici pour la lisibilité
                                                string hasValue = _reader.GetAttribute(FieldWithValueAttribute);
                                                // Only a missing, empty or exactly "False" HasValue
                                                // gives null, while any other text, including
                                                // lowercase "false", keeps an empty string. This
                                                // makes HasValue="True" the way to store an empty
                                                // string.
                                                if (string.IsNullOrEmpty(hasValue) || hasValue.Equals(false.ToString(CultureInfo.InvariantCulture)))
                                                {
                                                    stringValue = null;
                                                }
                                                else
                                                {
                                                    stringValue = string.Empty;
                                                }
                                            }

                                            // For String and ListBox fields the value stays a
                                            // string, or null.
                                            fieldRead.Value = stringValue;
                                            break;
                                        case FieldType.Numeric:
                                        case FieldType.Currency:
                                            string valueTd = this._reader.ReadString();

                                            // An empty Value element means no value instead of
                                            // zero.
                                            if (string.IsNullOrEmpty(valueTd))
                                            {
                                                fieldRead.Value = null;
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // The invariant culture reads "." as the decimal
                                                    // point and "," as a thousands separator, so
                                                    // "1234.5" gives 1234.5 and "1,5" gives 15.
                                                    fieldRead.Value = double.Parse(valueTd, CultureInfo.InvariantCulture);
                                                }
                                                catch (FormatException)
                                                {
                                                    // Any parse failure caught here stores
                                                    // double.MinValue as a marker instead of stopping
                                                    // the read.
                                                    fieldRead.Value = double.MinValue;
                                                }
                                                catch (OverflowException)
                                                {
                                                    fieldRead.Value = double.MinValue;
                                                }
                                                catch (ArgumentNullException)
                                                {
                                                    fieldRead.Value = double.MinValue;
                                                }
                                            }
                                            break;
                                        case FieldType.DateTime:
                                            string dateValue = this._reader.ReadString();
                                            // An empty date means no value.
                                            if (string.IsNullOrEmpty(dateValue))
                                            {
                                                fieldRead.Value = null;
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // Invariant-culture parsing, so "2001-02-03" and
                                                    // "02/03/2001" are both read as February 3rd.
                                                    fieldRead.Value = DateTime.Parse(dateValue, CultureInfo.InvariantCulture);
                                                }
                                                catch (FormatException)
                                                {
                                                    // An unreadable date is stored as DateTime.MinValue
                                                    // rather than failing the field.
                                                    fieldRead.Value = DateTime.MinValue;
                                                }
                                                catch (ArgumentNullException)
                                                {
                                                    fieldRead.Value = DateTime.MinValue;
                                                }
                                            }
                                            break;
                                        case FieldType.Image:
                                            // The cast cannot fail for Image fields created above;
                                            // the check only guards the assignment.
                                            ImageFieldData imageFieldData = fieldRead as ImageFieldData;
                                            if (imageFieldData == null)
                                            {
                                                break;
                                            }

                                            // Image fields keep the Value text as an image name
                                            // rather than as FieldData.Value.
                                            imageFieldData.ImageName = this._reader.ReadString();
                                            break;
                                    }
                                }
                                else if (this._reader.Name == WordingValueTag)
                                {
                                    // Spécificité des ListBoxes
                                    if (fieldType == FieldType.ListBox)
                                    {
                                        // Wording children of non-ListBox fields are read over and
                                        // ignored.
                                        ListBoxFieldData listBoxFieldData = fieldRead as ListBoxFieldData;
                                        if (listBoxFieldData != null)
                                        {
                                            listBoxFieldData.Wording = this._reader.ReadString();
                                        }
                                    }
                                }
                                else if (this._reader.Name == IdGraphicStyleOnFieldAttribute)
                                {
                                    // Any field type can carry a graphic style id.
                                    fieldRead.GraphicStyleId = this._reader.ReadString();
                                }

                                break;
                            case XmlNodeType.EndElement:
                                // Only the Field end stops the loop, so the end tags of Value,
                                // Wording and GraphicStyleId are passed over.
                                read = this._reader.Name == FieldTag;
                                break;
                        }
                    }
                }
            }

            return fieldRead;
        }

        /// <summary>
        /// Reads the Type attribute, then the Label and Value children up to the DisplayFormat end
        /// tag. A missing label or type returns null, which ReadAllOfType drops. For example,
        /// Type="Numeric" with label "0.00" and value "12.50" gives one Numeric format, while a
        /// format without a label is dropped.
        /// </summary>
        private DisplayFormatStyle ReadDisplayFormat()
        {
            DisplayFormatStyle displayFormatRead = null;

            string label = string.Empty;
            string exampleValue = string.Empty;
            FieldType fieldType = 0;

            // Lecture du Field Data
            if (_reader.Name == DisplayFormatTag)
            {
                // Lecture des attributs
                if (_reader.MoveToAttribute(TypeAttribute))
                {
                    // Throws for unknown type names; nothing here catches it.
                    fieldType = (FieldType)Enum.Parse(typeof(FieldType), _reader.Value);
                }

                // Lecture de la valeur de format
                bool read = false;
                while (!read && InternalRead() && _reader != null)
                {
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (_reader.Name == LabelTag)
                            {
                                label = _reader.ReadString();
                            }
                            else if (_reader.Name == ValueTag)
                            {
                                exampleValue = _reader.ReadString();
                            }

                            break;
                        case XmlNodeType.EndElement:
                            read = _reader.Name == DisplayFormatTag;
                            break;
                    }
                }

                // The example value may be empty; only the label and type are required.
                if (!string.IsNullOrEmpty(label) && fieldType != 0)
                {
                    displayFormatRead = new DisplayFormatStyle(label, fieldType, exampleValue);
                }
            }

            return displayFormatRead;
        }

        /// <summary>
        /// Reads the Type and Kind attributes and the Value child up to the OverloadDisplayFormat
        /// end tag. All three must be present and non-zero, otherwise null is returned and
        /// ReadAllOfType skips it.
        /// </summary>
        private DisplayFormatOverload ReadOverloadDisplayFormat()
        {
            DisplayFormatOverload overloadDisplayFormatRead = null;

            string formatValue = string.Empty;
            FieldType fieldType = 0;
            FieldKinds fieldKind = 0;

            // Lecture du Field Data
            if (_reader.Name == OverloadDisplayFormatTag)
            {
                // Lecture des attributs
                if (_reader.MoveToAttribute(OverloadTypeAttribute))
                {
                    fieldType = (FieldType)Enum.Parse(typeof(FieldType), _reader.Value);
                }

                if (_reader.MoveToAttribute(OverloadKindAttribute))
                {
                    // FieldKinds is parsed with Enum.Parse, which also accepts comma-separated
                    // names or a number.
                    fieldKind = (FieldKinds)Enum.Parse(typeof(FieldKinds), _reader.Value);
                }

                // Lecture de la valeur de format
                bool read = false;
                while (!read && InternalRead() && _reader != null)
                {
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (_reader.Name == OverloadValueTag)
                            {
                                formatValue = _reader.ReadString();
                            }
                            break;
                        case XmlNodeType.EndElement:
                            read = _reader.Name == OverloadDisplayFormatTag;
                            break;
                    }
                }

                // A zero kind or type, or an empty format string, drops the overload.
                if (!string.IsNullOrEmpty(formatValue) && fieldType != 0 && fieldKind != 0)
                {
                    overloadDisplayFormatRead = new DisplayFormatOverload(fieldType, fieldKind, formatValue);
                }
            }

            return overloadDisplayFormatRead;
        }

        /// <summary>
        /// Moves from the Report element to the first element, then consumes consecutive
        /// BackGroundId elements. Each one's text is split on ';' with empty entries removed, and
        /// the names are numbered from 1 across all elements. For example "a;b" then "c" give {1:a,
        /// 2:b, 3:c}, while ";;" adds nothing. The reader is left on the first other element, which
        /// the display format step checks next.
        /// </summary>
        private Dictionary<int, string> ReadBackgroundImage()
        {
            // Lecture jusqu'à la dernière img backgroundId
            while (InternalRead() && _reader != null)
            {
                if (_reader.NodeType == XmlNodeType.Element)
                {
                    break;
                }
            }

            Dictionary<int, string> backgroundIdLister = new Dictionary<int, string>();
            int incr = 0;

            // Ends at the first element with another name; a stream with no BackGroundId element
            // gives an empty dictionary.
            while (_reader.NodeType == XmlNodeType.Element && _reader.Name == BackgroundAttribut)
            {
                // La liste de noms peut etre vide
                if (_reader.IsEmptyElement == false && _reader.NodeType == XmlNodeType.Element)
                {
                    // ReadString returns the element's text, and the ';' split below turns it into
                    // names.
                    string backgroundNames = _reader.ReadString();
                    string[] detailBackgroundNames = backgroundNames.Split(new[] { BackgroundSeparator }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string backgroundNameElt in detailBackgroundNames)
                    {
                        // The counter spans all elements, so keys are unique even when several
                        // BackGroundId elements exist.
                        incr++;
                        backgroundIdLister.Add(incr, backgroundNameElt);
                    }
                }

                // Lecture jusqu'au prochain élément de type XmlNodeType.Element
                while (InternalRead() && _reader != null)
                {
                    // Text, whitespace and end tags are skipped so the loop condition tests the
                    // next element.
                    if (_reader.NodeType == XmlNodeType.Element)
                    {
                        break;
                    }
                }
            }

            return backgroundIdLister;
        }

        /// <summary>
        /// Needs Id and Label attributes, otherwise it returns null without consuming children. It
        /// then reads the child elements up to the GraphicStyle end tag. Only elements with content
        /// are examined, so Font attributes are read only when Font is not written as a
        /// self-closing element. Parse failures in any child throw and are not caught here.
        /// </summary>
        private GraphicStyle ReadGraphicStyle()
        {
            GraphicStyle graphicStyleRead = null;

            // Information sur l'étiquette
            string id = string.Empty;
            string label = string.Empty;
            
            // Lecture du Field Data
            if (_reader.Name == GraphicStyleTag)
            {
                // Lecture des attributs
                if (_reader.MoveToAttribute(IdAttribute))
                {
                    id = _reader.Value;
                }

                if (_reader.MoveToAttribute(LabelTag))
                {
                    label = _reader.Value;
                }

                if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(label))
                {
                    // Initialisation objet
                    graphicStyleRead = new GraphicStyle(id, label);

                    bool read = false;
                    while (!read && InternalRead() && _reader != null)
                    {
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                if (!_reader.IsEmptyElement)
                                {
                                    // Sélection du traitement en fonction du tag
                                    switch (_reader.Name)
                                    {
                                        case LineColorTag:
                                            // Hexadecimal ARGB: "FF0000FF" parses to a negative
                                            // int that FromArgb reads as opaque blue, with alpha
                                            // FF, red 00, green 00 and blue FF.
                                            graphicStyleRead.Line.Color = System.Drawing.Color.FromArgb(int.Parse(_reader.ReadString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                                            break;
                                        case LineStyleTag:
                                            // LineStyle and ShapeStyle names must match the enum
                                            // exactly, since Enum.Parse is case-sensitive.
                                            graphicStyleRead.Line.Style = (LineStyle)Enum.Parse(typeof(LineStyle), _reader.ReadString());
                                            break;
                                        case ShapeColorTag:
                                            graphicStyleRead.Shape.Color = System.Drawing.Color.FromArgb(int.Parse(_reader.ReadString(), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                                            break;
                                        case ShapeStyleTag:
                                            graphicStyleRead.Shape.Style = (ShapeStyle)Enum.Parse(typeof(ShapeStyle), _reader.ReadString());
                                            break;
                                        case ShapeCurveTag:
                                            // Plain integer with the invariant culture;
                                            // hexadecimal is used only for colours.
                                            graphicStyleRead.Shape.Curve = int.Parse(_reader.ReadString(), CultureInfo.InvariantCulture);
                                            break;
                                        case FontTag:
                                            // Font data is carried in attributes; MoveToAttribute
                                            // leaves the reader on an attribute, and the next Read
                                            // continues after the element.
                                            if (_reader.MoveToAttribute(NameAttribute))
                                            {
                                                graphicStyleRead.FontName = _reader.Value;
                                            }

                                            if (_reader.MoveToAttribute(SizeAttribute) && !string.IsNullOrEmpty(_reader.Value))
                                            {
                                                // An empty Size keeps whatever FontSize the
                                                // GraphicStyle already had.
                                                graphicStyleRead.FontSize = float.Parse(_reader.Value, CultureInfo.InvariantCulture);
                                            }

                                            if (_reader.MoveToAttribute(StyleAttribute) && !string.IsNullOrEmpty(_reader.Value))
                                            {
                                                // FontStyle is a flags enum, so "Bold, Italic"
                                                // parses to both flags.
                                                graphicStyleRead.FontStyle = (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), _reader.Value);
                                            }

                                            if (_reader.MoveToAttribute(ColorAttribute) && !string.IsNullOrEmpty(_reader.Value))
                                            {
                                                // Same hexadecimal ARGB rule as the line and shape
                                                // colours.
                                                graphicStyleRead.FontColor = System.Drawing.Color.FromArgb(int.Parse(_reader.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                                            }
                                            break;
                                    }
                                }

                                break;
                            case XmlNodeType.EndElement:
                                // Only the GraphicStyle end tag ends the loop; the end tags of its
                                // children are passed over.
                                read = _reader.Name == GraphicStyleTag;
                                break;
                        }
                    }
                }
            }

            return graphicStyleRead;
        }

        #endregion Lecture du flux

        /// <summary>
        /// It does not search for tagName: it skips non-element nodes to the next element and
        /// reports whether that element has this name. Optional sections must therefore appear in
        /// the order Initialize checks them. When a section is absent, the reader stays on the next
        /// element so the following check can match it.
        /// </summary>
        private bool ReadToFollowingExist(string tagName)
        {
            while (_reader != null && !_reader.EOF)
            {
                if (this._reader.NodeType == XmlNodeType.Element)
                {
                    break;
                }

                this.InternalRead();
            }

            return _reader != null && _reader.Name == tagName;
        }

        /// <summary>
        /// Lecture de tous les objets d'un type.
        /// </summary>
        /// <typeparam name="T">Type des objets à lire.</typeparam>
        /// <param name="containerTagName">Nom du tag container.</param>
        /// <param name="elementTagName">Nom du tag de l'objet à lire.</param>
        /// <param name="ReadOneOfType">Méthode de lecture d'un objet unique.</param>
        /// <returns>Objets lus du type.</returns>
        private Collection<T> ReadAllOfType<T>(string containerTagName, string elementTagName, Func<T> ReadOneOfType)
        {
            // Always returns a collection, which is empty when the container is missing or empty.
            Collection<T> fieldsRead = new Collection<T>();

            bool readStop = false;

            // La race du ReportData doit etre les fieldData
            if (_reader.Name == containerTagName || _reader.ReadToFollowing(containerTagName))
            {
                // A self-closing container has no children, so only the final InternalRead runs.
                if (!_reader.IsEmptyElement)
                {
                    while (!readStop && InternalRead() && _reader != null)
                    {
                        switch (_reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                if (_reader.Name == DataTimeoutBreakTag)
                                {
                                    // InternalRead has already raised the part switch for this
                                    // element, so the reader may now belong to the next part or be
                                    // null; collecting stops either way.
                                    readStop = true;
                                }
                                else if (_reader.Name == elementTagName)
                                {
                                    // The delegate reads one element with its children and returns
                                    // null for entries it rejects.
                                    T fieldRead = ReadOneOfType();

                                    // il peut etre "null", venant de IgnoreDisplayFormat
                                    // bloqué uniquement sur les DisplayFormat
                                    if (fieldRead != null)
                                    {
                                        fieldsRead.Add(fieldRead);
                                    }
                                }
                                break;
                            case XmlNodeType.EndElement:
                                // Ends at the container's own end tag; the end tags of nested
                                // elements do not match.
                                readStop = _reader.Name == containerTagName;
                                break;
                        }
                    }
                }

                // A la fin, on se repositionne hors les containers
                InternalRead();
            }

            // The reader has been moved one node past the container, or past wherever collecting
            // stopped.
            return fieldsRead;
        }

        private void Initialize()
        {
            // A first load resets the open-container stack and the format and style collections.
            Initialize(false);
        }

        /// <summary>
        /// Runs the metadata pass in stream order: version, backgrounds, display formats,
        /// overloads, graphic styles. A first load then fills _fieldValues from UniqueFields and
        /// DetailFields. A continuation part skips to DataTimeoutContinue instead and keeps the
        /// container stack, so containers opened in an earlier part still close correctly. Formats
        /// and styles are replaced only when the new part has those sections.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void Initialize(bool isNewPart)
        {
            // Continuation parts keep the stack because their end tags close containers opened in
            // earlier parts.
            if (!isNewPart)
            {
                _imbricationContainers = new Stack<Iteration>();

                _displayFormats = null;
                _displayFormatOverloads = null;
                _graphicStyles = null;
            }
            
            // Contrôle de la version du ReportData
            if (!ControlVersionReportDataFile())
            {
                // Thrown before any other data is read; a constructor-free load leaves the reader
                // open for disposal.
                throw new ReportingDataException("The Stream of ReportData have an incorrect version.");
            }

            // Replaced on every call, so after a part switch it holds only the new part's
            // background names.
            _backgroundIds = this.ReadBackgroundImage();

            // Lecture des formats d'affichages
            if (this.ReadToFollowingExist(ReportDataReader.DisplayFormatsTag))
            {
                // Formats are grouped by field type, so several formats for one type accumulate in
                // one collection.
                _displayFormats = new Dictionary<FieldType, Collection<DisplayFormatStyle>>();
                foreach (var displayFormatRead in this.ReadAllOfType<DisplayFormatStyle>(ReportDataReader.DisplayFormatsTag, ReportDataReader.DisplayFormatTag, this.ReadDisplayFormat))
                {
                    Collection<DisplayFormatStyle> displayFormatStyles = null;
                    if (_displayFormats.ContainsKey(displayFormatRead.FieldType))
                    {
                        displayFormatStyles = _displayFormats[displayFormatRead.FieldType];
                    }
                    else
                    {
                        displayFormatStyles = new Collection<DisplayFormatStyle>();
                        if (displayFormatStyles != null)
                        {
                            _displayFormats.Add(displayFormatRead.FieldType, displayFormatStyles);
                        }
                    }

                    if (displayFormatStyles != null)
                    {
                        displayFormatStyles.Add(displayFormatRead);
                    }
                }
            }

            // Lecture des surcharges d'affichages
            if (this.ReadToFollowingExist(ReportDataReader.OverloadDisplayFormatsTag))
            {
                // Overloads are wrapped in DisplayFormatOverloadCollection in read order, with
                // rejected entries already dropped.
                this._displayFormatOverloads = new DisplayFormatOverloadCollection(this.ReadAllOfType<DisplayFormatOverload>(ReportDataReader.OverloadDisplayFormatsTag, ReportDataReader.OverloadDisplayFormatTag, this.ReadOverloadDisplayFormat));
            }

            // Lecture des styles graphiques
            if (this.ReadToFollowingExist(ReportDataReader.GraphicStylesTag))
            {
                // The literal matches GraphicStyleTag.
                _graphicStyles = this.ReadAllOfType<GraphicStyle>(ReportDataReader.GraphicStylesTag, "GraphicStyle", this.ReadGraphicStyle);
            }
			
            if (isNewPart)
            {
                // Leaves the reader on DataTimeoutContinue, or at end of stream, so the caller's
                // next ReadContainer starts after it.
                this.ReadToContinue();
            }
            else
            {
                // Lecture des uniqueFields
                this._fieldValues = new Dictionary<string, FieldData>();

                // Skips any other tags up to the first field section, container or part marker.
                while (_reader.Name != UniqueFieldsTag &&
                    _reader.Name != DetailFieldsTag &&
                    _reader.Name != IterationTag &&
                    _reader.Name != DetailTag &&
                    _reader.Name != ArrayTag &&
                    _reader.Name != DataTimeoutBreakTag &&
                    _reader.Name != DataTimeoutContinueTag &&
                    this.InternalRead())
                {
                    // on ignore tous les tags jusqu'au prochain tag attendu
                } 

                // UniqueFields is optional; without it, only DetailFields, if present, fill the
                // dictionary.
                if (_reader != null && _reader.Name == UniqueFieldsTag)
                {
                    foreach (var uniqueFieldData in this.ReadAllOfType<FieldData>(ReportDataReader.UniqueFieldsTag, FieldTag, this.ReadField))
                    {
                        // A duplicate field name makes Dictionary.Add throw ArgumentException.
                        this._fieldValues.Add(uniqueFieldData.Field.Name, uniqueFieldData);
                    }
                }

                // Lecture des DetailFields
                if (this.ReadToFollowingExist(ReportDataReader.DetailFieldsTag))
                {
                    // Detail fields go into the same dictionary as unique fields, so their names
                    // must differ from the unique field names.
                    foreach (var detailFieldData in this.ReadAllOfType<FieldData>(ReportDataReader.DetailFieldsTag, FieldTag, this.ReadField))
                    {
                        this._fieldValues.Add(detailFieldData.Field.Name, detailFieldData);
                    }
                }
            }
        }

        #endregion Méthodes privées

        #region Méthodes publiques

        /// <summary>
        /// Returns true when a Line was read. When the Line belongs to the container identified by
        /// id, iterationRead comes back null and every field of that line is given the current
        /// container as Parent.
        /// </summary>
        public bool ReadIteration(string id, ref Iteration iterationRead)
        {
            bool success = this.ReadContainer(id, ref iterationRead);

            if (success && iterationRead == null)
            {
                // on récupère les infos d'unicité et de détails à rajouter à l'itération
                // car de toute façon, la première itération est vide
                ReportElement currentContainer = this._imbricationContainers.Peek();
                foreach (var item in this._fieldValues)
                {
                    // _fieldValues holds only the fields of the line just read, because
                    // ReadContainer replaces it for each Line.
                    item.Value.Field.Parent = currentContainer;
                }
            }

            return success;
        }

        public bool ReadDetail(string id, ref Iteration iterationRead, out string wording)
        {
            // wording receives the Line's Wording attribute; it is null when the attribute is
            // missing or when no Line was read.
            return this.ReadContainer(id, ReportDataReader.WordingAttribute, out wording, ref iterationRead);
        }

        /// <summary>
        /// Arrays are read exactly like iterations, without setting field parents.
        /// </summary>
        public bool ReadArray(string id, ref Iteration iterationRead)
        {
            // ni wording, ni attribut autre que Name
            return this.ReadContainer(id, ref iterationRead);
        }
        #endregion Méthodes publiques

        #region Constructeurs

        #endregion Constructeurs

        #region Méthodes Dispose
        /// <summary>
        /// Lecture du flux ReportData et initialisation du reader.
        /// </summary>
        /// <param name="path">
        /// Chemin de l'emplacement du fichier ReportData.
        /// </param>
        public void LoadReportData(string path)
        {
            _reader = new XmlTextReader(path);
            // No XmlResolver means external DTDs and entities are not fetched while parsing.
            _reader.XmlResolver = null;

            // On prépare l'analyse en lecture
            this.Initialize();
        }

        /// <summary>
        /// Rewinds the stream so the version check starts at the beginning; Seek throws
        /// NotSupportedException on a non-seekable stream.
        /// </summary>
        public void LoadReportData(System.IO.Stream stream)
        {
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            _reader = new XmlTextReader(stream);
            _reader.XmlResolver = null;

            // On prépare l'analyse en lecture
            this.Initialize();
        }

        /// <summary>
        /// Closes the current reader and opens the next part in continuation mode. It is called
        /// from inside InternalRead, so the read that met DataTimeoutBreak continues on the new
        /// file.
        /// </summary>
        public void SetNextReportData(string path)
        {
            // The old reader is closed first and _reader is null until the new one is assigned.
            DisposeManagedResources();
            _reader = new XmlTextReader(path);
            _reader.XmlResolver = null;
            Initialize(true);
        }

        /// <summary>
        /// Stream variant of the part switch: it rejects null, rewinds the stream, then follows the
        /// same close, open and Initialize(true) steps.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "méthode utilisée dans le cadre de tests unitaires")]
        private void SetNextReportData(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream", "Flux vide non-autorisé.");
            }

            stream.Seek(0, SeekOrigin.Begin);
            DisposeManagedResources();
            _reader = new XmlTextReader(stream);
            _reader.XmlResolver = null;
            Initialize(true);
        }

        /// <summary>
        /// Moves forward until an element named DataTimeoutContinue, or the end of the stream, and
        /// leaves the reader there. If a DataTimeoutBreak appears first, InternalRead raises the
        /// part switch again while this scan is still running.
        /// </summary>
        private void ReadToContinue()
        {
            bool readed = false;

            // Starting on a container or part marker skips the first Read, so a
            // DataTimeoutContinue already under the reader is found immediately.
            bool finded = this._reader.NodeType == XmlNodeType.Element &&
                (this._reader.Name == IterationTag || this._reader.Name == DetailTag || this._reader.Name == ArrayTag
                    || this._reader.Name == DataTimeoutBreakTag || this._reader.Name == DataTimeoutContinueTag);

            // Acceder au premier évènement de l'av6 
            if (finded == false)
            {
                finded = this.InternalRead();
            }

            while (!readed && finded && this._reader != null)
            {
                XmlNodeType xmlNode = this._reader.NodeType;
                switch (xmlNode)
                {
                    case XmlNodeType.Element:
                        // sécurité
                        readed = (_reader.Name == DataTimeoutContinueTag);
                        break;
                }

                if (readed == false)
                {
                    finded = this.InternalRead();
                }
            }
        }

        /// <summary>
        /// Asks subscribers for the next part through NextPartReportData. The next part is loaded
        /// only when a handler ran, its BusinessResult reports success, and ReportDataPath names an
        /// existing file. In every other case, including no subscriber, the reader is disposed and
        /// all reading ends.
        /// </summary>
        private void DoNextPartReportData()
        {
            NextPartReportDataEventArgs eventArgs = null;

            if (NextPartReportData != null)
            {
                // Appel de la méthode qui va chercher la ReportData suivante(dans certains cas peut être la edit)
                eventArgs = new NextPartReportDataEventArgs();
                NextPartReportData(this, eventArgs);
            }

            //Contrôle du retour business
            bool bError;
            // Without a subscriber there is no business error, but the null eventArgs still leads
            // to disposal below.
            if (eventArgs == null)
            {
                bError = false;
            }
            else
            {
                // The handler's BusinessResult decides success; a failure ends reading even when a
                // path is given.
                bError = eventArgs.BusinessResult.IsSuccess == false;
            }

            if (eventArgs != null
                && !bError
                && !string.IsNullOrEmpty(eventArgs.ReportDataPath)
                && File.Exists(eventArgs.ReportDataPath))
            {
                // The handler's path replaces the current reader in place, so callers keep reading
                // from the new part.
                SetNextReportData(eventArgs.ReportDataPath);
            }
            else
            {
                // With _reader null, every read loop stops and InternalRead returns false.
                DisposeManagedResources();
            }
        }

        #endregion

        #region Gestion des resources

        /// <summary>
        /// Libère les ressources managées.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // The base cleanup runs before the XML reader is closed.
            base.DisposeManagedResources();

            if (_reader != null)
            {
                _reader.Close();
                _reader.Dispose();
                // Nulling the field is what the read loops test to stop, and it lets
                // SetNextReportData install a new reader.
                _reader = null;
            }
        }
        #endregion

    }

    #endregion Classes
}
