/*
 * Builds a Report tree of iterations, arrays, details, fields and chart series from a native
 * report read out of a stream. CreateReport attaches one component filter to a NativeReportReader,
 * then calls CreateItemOfRDD once per component in stream order. The first component becomes the
 * Report root, and each later one is converted by its type and linked under the nearest known
 * container or the root. Global positions come from a stack of container offsets kept in step with
 * the reader's container depth, so components must be handled in the order the reader yields them.
 * Fields whose container is not known yet wait in a dictionary keyed by name, text, calculation
 * and total fields wait in a second one, and series wait in a list. CompleteReport turns the
 * series into iterations and fields, empties these caches, then orders each container's children
 * by position and records iterations that sit side by side.
 */
#pragma warning disable 1591

namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using Lanlavik.Reporting;
    using Lanlavik.Reporting.ReportDescription;
    using Lanlavik.Reporting.Data.NativeReport;
    using Lanlavik.Reporting.Data.NativeReport.Description;

    /// <summary>
    /// Charge la description des données d'un état natif
    /// </summary>
    internal class ReportDataDescriptionLoader
    {
        /// <summary>
        /// Lecteur de fichier état natif
        /// </summary>
        private NativeReportReader _reader;
        /// <summary>
        /// Description du document de données résultant de l'analyse de l'état natif
        /// </summary>
        private Report _rootComponent;

        /// <summary>
        /// Liste des Champs dont certaines informations sont inconnues à leur découverte (champ feuille mais type inconnu/conteneur inconnu)
        /// </summary>
        private Dictionary<string, List<Field>> _withoutContainerFields;

        /// <summary>
        /// Liste des Champs composites (Texte/Calcul/Total)
        /// </summary>
        private Dictionary<string, Field> _internalFields;
        /// <summary>
        /// Liste des séries
        /// </summary>
        private List<ChartSerie> _internalSeries;

        /// <summary>
        /// Liste des positions X,Y des itérations dans lesquelles se trouvent des éléments découverts.
        /// On connaît les positions exactes des éléments en faisant la somme des positions relatives des itérations parentes.
        /// </summary>
        private List<int[]> _internalRelativePosLeftTops;

        /// <summary>
        /// Position du graphique actuel
        /// </summary>
        private int[] _currentChart;

        /// <summary>
        /// Evènement pour gérer les composants natifs découverts lors du chargement de la description
        /// </summary>
        public event EventHandler<NativeReportComponentFilterEventArgs> NativeComponentFilter;

        /// <summary>
        /// Créé une nouvelle instance de ReportDataDescriptionLoader
        /// </summary>
        internal ReportDataDescriptionLoader()
        {
            // The working collections are created once per loader and not recreated by
            // CreateReport. CompleteReport empties the series list and both field dictionaries
            // once the series are processed. The offset stack is trimmed as containers close, by
            // UpdateRelativesPositions.
            this._withoutContainerFields = new Dictionary<string, List<Field>>();
            this._internalFields = new Dictionary<string, Field>();
            this._internalSeries = new List<ChartSerie>();
            this._internalRelativePosLeftTops = new List<int[]>();
        }

        /// <summary>
        /// Créé une description de document depuis un flux
        /// </summary>
        /// <param name="streamNatif">Flux comprenant un état natif</param>
        /// <returns>Retourne un report representation de la structure IFM ou null si la description ne peut être chargée</returns>
        internal Report CreateReport(Stream streamNatif)
        {
            // Null and zero-length streams are both rejected with ArgumentNullException naming
            // streamNatif, so an empty file never yields an empty Report. Length is read directly,
            // so the stream has to be one that reports its length.
            if (streamNatif == null || streamNatif.Length <= 0)
            {
                throw new ArgumentNullException("streamNatif");
            }

            // A new reader is made for each call. CreateItemOfRDD, GetKnownParent and the position
            // helpers all read its current component, parent name and container depth through this
            // field, so it must stay set until CompleteReport returns.
            this._reader = new NativeReportReader(streamNatif);
            // Exactly one handler is attached: subscribers of NativeComponentFilter replace
            // DefaultComponentFilter rather than running alongside it. The event's delegate is
            // copied at this point, so handlers added to the event after this line are not seen by
            // this reader.
            if (this.NativeComponentFilter != null)
            {
                this._reader.Filter += this.NativeComponentFilter;
            }
            else
            {
                this._reader.Filter += this.DefaultComponentFilter;
            }

            // With the root cleared, the next component read becomes the Report root in
            // CreateItemOfRDD instead of being converted, whatever its type.
            this._rootComponent = null;
            // Each true result leaves a new current component in the reader. CreateItemOfRDD links
            // what it builds into the tree or into the caches itself, so its return value is not
            // needed here.
            while (this._reader.ReadNextComponent())
            {
                this.CreateItemOfRDD();
            }

            // A partir des champs du document, on construit les itérations
            this.CompleteReport();
            // Null only when the reader produced no component at all; otherwise this is the root
            // built from the first component.
            return this._rootComponent;
        }

        /// <summary>
        /// Charge une description de document depuis un fichier. Seul les états natifs sont supportés.
        /// </summary>
        /// <param name="path">La chaîne du chemin du fichier à charger</param>
        /// <returns>Retourne un report representation de la structure IFM ou null si le fichier n'existe pas</returns>
        internal Report CreateReport(string path)
        {
            // A path that does not exist gives null rather than an exception. An existing but
            // empty file still reaches the stream overload and throws there.
            if (File.Exists(path))
            {
                // The file is opened read-only and disposed when the stream overload returns, so
                // the reader left in _reader then refers to a disposed stream.
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    return this.CreateReport(stream);
                }
            }

            return null;
        }

        /// <summary>
        /// Maps the native series class name to a chart kind and reports whether it was recognised.
        /// Any other name, null included, gives Unknown and false, and CreateItemOfRDD then ignores
        /// the series. For example, "TRGVertBarSeries" gives HistoGraph and true, while
        /// "TRGBubbleSeries" gives Unknown and false.
        /// </summary>
        private static bool GetTypeGraphSerie(string objectNameType, out TypeGraphSerie type)
        {
            switch (objectNameType)
            {
                case "TRGPointSeries":
                    type = TypeGraphSerie.PointGraph;
                    break;

                case "TRGLineSeries":
                    type = TypeGraphSerie.LineGraph;
                    break;

                case "TRGFastLineSeries":
                    type = TypeGraphSerie.FastLineGraph;
                    break;

                case "TRGVertBarSeries":
                    type = TypeGraphSerie.HistoGraph;
                    break;

                case "TRGHorizBarSeries":
                    type = TypeGraphSerie.HorizontalHistoGraph;
                    break;

                case "TRGAreaSeries":
                    type = TypeGraphSerie.ZoneGraph;
                    break;

                case "TRGPieSeries":
                    type = TypeGraphSerie.SectionGraph;
                    break;

                default:
                    type = TypeGraphSerie.Unknown;
                    break;
            }

            // The result is derived from the type just set, so the out value and the return value
            // always agree.
            return type != TypeGraphSerie.Unknown;
        }

        /// <summary>
        /// Maps a native value-type string to the content kind of one series dimension. Any
        /// unlisted string, including the empty default used when the property is missing, yields
        /// DataValueNull, and CompleteReport builds nothing for that kind.
        /// </summary>
        private static ContentTypeGraphSerie GetDataTypeGraphSerie(string valueType)
        {
            ContentTypeGraphSerie contentSerie = ContentTypeGraphSerie.DataValueNull;
            switch (valueType)
            {
                case "rgvtListField":
                    contentSerie = ContentTypeGraphSerie.ListDataValue;
                    break;

                case "rgvtIteratField":
                    contentSerie = ContentTypeGraphSerie.DataValueIteration;
                    break;

                case "rgvtCalTotField":
                    contentSerie = ContentTypeGraphSerie.DataValueCalcul;
                    break;
            }

            return contentSerie;
        }

        /// <summary>
        /// Expands an element into the leaf fields it depends on. Text, calculation and total
        /// fields are resolved recursively through their references, and an iterate field stands
        /// for itself. Any other element is replaced by the first pending field registered under
        /// its Id. Null input gives null, while an element that matches no rule gives an empty
        /// list. CompleteReport relies on this to find the iterate fields behind a calculation.
        /// </summary>
        private List<Field> ParseField(ReportElement field)
		{
            List<Field> fields = null;
            if (field != null)
            {
                fields = new List<Field>();

                // The type checks run in a fixed order (text, calculation, total, iterate), so an
                // element matching several of them is handled by the first.
                var textField = field as FieldText;
                if (textField != null)
                {
                    this.ParseText(textField, fields);
                }
                else
                {
                    var calculField = field as FieldCalcul;
                    if (calculField != null)
                    {
                        this.ParseCalcul(calculField, fields);
                    }
                    else
                    {
                        var totalField = field as FieldTotal;
                        if (totalField != null)
                        {
                            this.ParseTotal(totalField, fields);
                        }
                        else if (field is FieldIterate)
                        {
                            fields.Add((Field)field);
                        }
                        else if (this._withoutContainerFields.ContainsKey(field.Id))
                        {
                            // Only the first placement stored under the Id is returned, even when
                            // several fields wait under that name.
                            fields.Add(this._withoutContainerFields[field.Id][0]);
                        }
                    }
                }
            }

            return fields;
		}

        /// <summary>
        /// Appending overload used by the recursive parsers. The inner call never returns null for
        /// a non-null element, so AddRange always receives a list.
        /// </summary>
        private void ParseField(ReportElement field, List<Field> fields)
        {
            if (field != null && fields != null)
			{
                fields.AddRange(this.ParseField(field));
			}
        }

        private void ParseText(FieldText textField, List<Field> fields)
        {
            if (textField != null && fields != null)
			{
				// References are written between "<|" and "|>". For "Total <|Amount|> and <|Tax|>"
				// the split gives "Total ", "Amount|> and " and "Tax|>". The first piece is plain
				// text before any reference, so the loop starts at index 1.
				string[] exprWithoutDelimiters = textField.Text.Split(new[] { "<|" }, StringSplitOptions.None);

                for (int sIdx = 1; sIdx < exprWithoutDelimiters.Length; sIdx++)
                {
                    // Whatever comes before "|>" is the referenced name: "Amount|> and " gives
                    // "Amount". A piece with no closing marker is taken whole.
                    string[] containerField = exprWithoutDelimiters[sIdx].Split(new[] { "|>" }, StringSplitOptions.None);
                    // Empty names, as in "<||>", are skipped. Pending fields are checked before
                    // composite fields, so a name present in both resolves to the pending one. An
                    // unknown name adds nothing.
                    if (containerField.Length > 0 && !string.IsNullOrEmpty(containerField[0]))
                    {
                        if (this._withoutContainerFields.ContainsKey(containerField[0]))
                        {
                            this.ParseField(this._withoutContainerFields[containerField[0]][0], fields);
                        }
                        else if (this._internalFields.ContainsKey(containerField[0]))
                        {
                            this.ParseField(this._internalFields[containerField[0]], fields);
                        }
                    }
                }
			}
        }

        /// <summary>
        /// Parses the formula's binary tree with a NativeReportParser and resolves each identifier
        /// it reports, pending fields first and then composite fields. A calculation without a tree
        /// adds nothing. An ArgumentNullException while walking the identifiers is taken as an
        /// empty expression. An exception thrown by ParseBin itself is outside the try and is not
        /// caught here.
        /// </summary>
        private void ParseCalcul(FieldCalcul calculField, List<Field> fields)
        {
            if (calculField != null && fields != null && calculField.BinaryTreeExpression != null)
            {
                var natifParse = new NativeReportParser();
                natifParse.ParseBin(calculField.BinaryTreeExpression);
                try
                {
                    foreach (string identifier in natifParse.Identifiers)
                    {
                        if (this._withoutContainerFields.ContainsKey(identifier))
                        {
                            this.ParseField(this._withoutContainerFields[identifier][0], fields);
                        }
                        else if (this._internalFields.ContainsKey(identifier))
                        {
                            this.ParseField(this._internalFields[identifier], fields);
                        }
                    }
                }
                catch (ArgumentNullException)
                {
                    // Expression vide donc rien a ajouter
                }
            }
        }

        /// <summary>
        /// Resolves the totalled field and then, when set, the weighted field. Each is looked up
        /// first among pending fields and then among composite fields, and a name found in neither
        /// adds nothing. Both results go into the same list, principal first.
        /// </summary>
        private void ParseTotal(FieldTotal totalField, List<Field> fields)
		{
            if (totalField != null && fields != null)
			{
                if (this._withoutContainerFields.ContainsKey(totalField.PrincipalFieldNameToTotalize))
                {
                    this.ParseField(this._withoutContainerFields[totalField.PrincipalFieldNameToTotalize][0], fields);
                }
                else if (this._internalFields.ContainsKey(totalField.PrincipalFieldNameToTotalize))
                {
                    this.ParseField(this._internalFields[totalField.PrincipalFieldNameToTotalize], fields);
                }

                if (!string.IsNullOrEmpty(totalField.SecondaryFieldNameToTotalize))
                {
                    if (this._withoutContainerFields.ContainsKey(totalField.SecondaryFieldNameToTotalize))
                    {
                        this.ParseField(this._withoutContainerFields[totalField.SecondaryFieldNameToTotalize][0], fields);
                    }
                    else if (this._internalFields.ContainsKey(totalField.SecondaryFieldNameToTotalize))
                    {
                        this.ParseField(this._internalFields[totalField.SecondaryFieldNameToTotalize], fields);
                    }
                }
			}
        }

        /// <summary>
        /// Moves a field into the container its kind implies. An iterate field goes into the
        /// iteration whose Id it names, an array field into one IterationArray per row of its
        /// parent, and a detail field into one IterationDetail per row. Any other kind, and any
        /// field without a parent, is left as it is.
        /// </summary>
        private void MoveFields(Field field, ComponentIfmType classeType)
        {
            // Ici il faut créer des pseudoboucles:
            // - Des ContainerBase puisqu'on ne sait pas ce qu'on ne sait pas ce qui s'affiche dans un DETAIL
            // - Des ArrayChild puisqu'il peut y avoir plusieurs champs dans un tableau

            if (field == null || field.Parent == null)
            {
                return;
            }
            
            switch (classeType)
            {
                // An iterate field belongs to the iteration whose Id equals its IterationId. If
                // that is not its current parent, the iteration is searched from the root; when
                // none is found, the field keeps its parent and joins no Fields list. When the ids
                // already match, the parent is cast to Iteration without a check, so it has to be
                // one.
                case ComponentIfmType.DataIterate:
                    {
                        var itField = field as FieldIterate;
                        if (itField == null)
                        {
                            // Désactivé
                        }
                        else
                        {                            
                            string iterateComponentId = itField.IterationId;
                            if (iterateComponentId != itField.Parent.Id)
                            {
                                var iterateParentField = this.FindComponent(iterateComponentId) as Iteration;
                                if (iterateParentField != null)
                                {
                                    itField.Parent = iterateParentField;
                                    iterateParentField.Fields.Add(itField);
                                }
                            }
                            else
                            {
                                ((Iteration)itField.Parent).Fields.Add(field);
                            }
                        }

                        break;
                    }

                // Fields on one row share an IterationArray. An array child of the same parent
                // with the same GlobalTop is reused; otherwise a new one is created at the field's
                // own Left and Top and named from its global position, for example "Array_40_120"
                // for GlobalLeft 40 and GlobalTop 120.
                case ComponentIfmType.DataArray:
                    {
                        if (field.Parent is ContainerBase)
                        {
                            IterationArray array = null;
                            foreach (IterationArray arraychild in ((ContainerBase)(field).Parent).ArrayChilds)
                            {
                                if (arraychild == null)
                                {
                                    continue;
                                }

                                // Rows are matched on exact GlobalTop, so two fields one unit
                                // apart vertically end up in separate arrays.
                                if (arraychild.GlobalTop == field.GlobalTop && arraychild.Parent == field.Parent)
                                {
                                    array = arraychild;
                                    break;
                                }
                            }

                            // A new array is created with the field's parent iteration when that
                            // parent is an Iteration, and without one otherwise. In both cases its
                            // Parent is then set to the field's parent.
                            if (array == null)
                            {
                                if (field.Parent is Iteration)
                                {
                                    array = new IterationArray(string.Format(CultureInfo.InvariantCulture, "Array_{0}_{1}", field.GlobalLeft, field.GlobalTop), field.Left, field.Top, (Iteration)field.Parent);
                                }
                                else
                                {
                                    array = new IterationArray(string.Format(CultureInfo.InvariantCulture, "Array_{0}_{1}", field.GlobalLeft, field.GlobalTop), field.Left, field.Top);
                                }

                                array.Parent = field.Parent;
                                ((ContainerBase)array.Parent).ArrayChilds.Add(array);

                                // Inserting the array at the field's index keeps the place the
                                // field had in the order. The Field entries themselves are removed
                                // later by ClearAllFieldOnOrder.
                                int indexOfField = ((ContainerBase)array.Parent).OrderedComponents.IndexOf(field);
                                if (indexOfField > -1)
                                {
                                    ((ContainerBase)array.Parent).OrderedComponents.Insert(indexOfField, array);
                                }
                                else
                                {
                                    ((ContainerBase)array.Parent).OrderedComponents.Add(array);
                                }
                            }

                            // An array starts at its leftmost field. If a later field on the row
                            // lies further left, Left is reduced by the gap: an array GlobalLeft
                            // of 120 and a field GlobalLeft of 40 give Left -= 80.
                            if (array.GlobalLeft > field.GlobalLeft)
                            {
                                array.Left -= (array.GlobalLeft - field.GlobalLeft);
                            }

                            // The field is reparented only after the array position is settled.
                            // Its own Left and Top are not changed here.
                            field.Parent = array;
                            array.Fields.Add(field);
                        }

                        break;
                    }

                // Detail fields follow the same row grouping as arrays, with one IterationDetail
                // per parent and GlobalTop. The detail is named from the row only, for example
                // "Detail_120".
                case ComponentIfmType.DataDetail:
                    {
                        if (field.Parent is ContainerBase)
                        {
                            IterationDetail detail = null;
                            foreach (IterationDetail detailchild in ((ContainerBase)field.Parent).DetailChilds)
                            {
                                if (detailchild == null)
                                {
                                    continue;
                                }

                                if (detailchild.GlobalTop == field.GlobalTop && detailchild.Parent == field.Parent)
                                {
                                    detail = detailchild;
                                    break;
                                }
                            }

                            if (detail == null)
                            {
                                if (field.Parent is Iteration)
                                {
                                    detail = new IterationDetail(string.Format(CultureInfo.InvariantCulture, "Detail_{0}", field.GlobalTop), field.Top, (Iteration)field.Parent);
                                }
                                else
                                {
                                    detail = new IterationDetail(string.Format(CultureInfo.InvariantCulture, "Detail_{0}", field.GlobalTop), field.Top);
                                }

                                // The new detail is linked as a detail child of the field's parent
                                // and inserted into the ordered list at the field's index, as in
                                // the array case.
                                detail.Parent = field.Parent;
                                ((ContainerBase)detail.Parent).DetailChilds.Add(detail);

                                int indexOfField = ((ContainerBase)detail.Parent).OrderedComponents.IndexOf(field);
                                if (indexOfField > -1)
                                {
                                    ((ContainerBase)detail.Parent).OrderedComponents.Insert(indexOfField, detail);
                                }
                                else
                                {
                                    ((ContainerBase)detail.Parent).OrderedComponents.Add(detail);
                                }
                            }

                            // J'ai rajouté la liste des champs d'un détail pour faciliter la recherche des champs autorisé à être affecté
                            // en SQL.
                            if (detail.GlobalLeft > field.GlobalLeft)
                            {
                                // Uses the same left alignment as arrays: the detail is pulled
                                // left to the leftmost field seen on its row.
                                detail.Left -= (detail.GlobalLeft - field.GlobalLeft);
                            }

                            field.Parent = detail;
                            detail.Fields.Add(field);
                            // DetailFields keeps each Id once, so a detail field placed in several
                            // rows is recorded only the first time.
                            if (!_rootComponent.DetailFields.Any(item => item.Id == field.Id))
                            {
                                _rootComponent.DetailFields.Add(field);
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Converts a native field type to the report type. ListBox becomes Logical, DataTime
        /// becomes TimeTag and Image becomes Graphic. None, and any value not listed, become
        /// Unknown.
        /// </summary>
        private static FieldType ConvertType(NatifFieldType type)
        {
            switch (type)
            {
                case NatifFieldType.Alpha:
                    return FieldType.Alpha;

                case NatifFieldType.ListBox:
                    return FieldType.Logical;

                case NatifFieldType.Numeric:
                    return FieldType.Numeric;

                case NatifFieldType.Currency:
                    return FieldType.Monetary;

                case NatifFieldType.DataTime:
                    return FieldType.TimeTag;

                case NatifFieldType.Image:
                    return FieldType.Graphic;

                case NatifFieldType.None:
                default:
                    return FieldType.Unknown;
            }
        }

        /// <summary>
        /// Retourne le parent connu le plus haut depuis le conteneur fourni
        /// </summary>
        /// <param name="componentName">Nom du conteneur par lequel démarrer la recherche</param>
        /// <returns>Conteneur connu ou null</returns>
        private ReportElement GetKnownParent(string componentName)
        {
            // Searches from the root, so the root must already exist. That holds for every
            // component after the first.
            return this.GetKnownParent(this._rootComponent, componentName);
        }

        /// <summary>
        /// Climbs the native container chain until a name is found in the built tree. For a field
        /// inside a group that was never converted, the group name is not found; GetParentContainer
        /// then gives the enclosing iteration's name, and that iteration is returned. A null or
        /// empty parent name ends the climb with null.
        /// </summary>
        private ReportElement GetKnownParent(ReportElement startElement, string componentName)
        {
            ReportElement parent = this.FindComponent(startElement, componentName);
            string containerComponentName = componentName;
            while (parent == null)
            {
                containerComponentName = this._reader.GetParentContainer(containerComponentName);
                if (string.IsNullOrEmpty(containerComponentName))
                {
                    break;
                }

                parent = this.FindComponent(startElement, containerComponentName);
            }

            return parent;
        }

        /// <summary>
        /// Searches the whole tree from the root.
        /// </summary>
        private ReportElement FindComponent(string componentName)
        {
            return this.FindComponent(this._rootComponent, componentName);
        }

        /// <summary>
        /// Depth-first search by Id. It checks the start element, then its direct fields, then each
        /// iteration, array and detail child together with its descendants, in that order. The
        /// first match wins, so with duplicate Ids the one met first in this order is returned. A
        /// null start means the root. Report.DetailFields is not searched.
        /// </summary>
        private ReportElement FindComponent(ReportElement startElement, string componentName)
        {
            if (startElement == null)
            {
                startElement = this._rootComponent;
            }

            if (startElement.Id == componentName)
            {
                return startElement;
            }

            ContainerBase container = startElement as ContainerBase;
            if (container != null)
            {
                // Only the container's own Fields list is checked for leaf fields. A field
                // recorded only in OrderedComponents is not found here.
                foreach (Field childControl in container.Fields)
                {
                    if (childControl.Id == componentName)
                    {
                        return childControl;
                    }
                }

                foreach (Iteration boucle in container.IterationChilds)
                {
                    if (boucle.Id == componentName)
                    {
                        return boucle;
                    }
                    else
                    {
                        ReportElement foundDescendant = this.FindComponent(boucle, componentName);
                        if (foundDescendant != null)
                        {
                            return foundDescendant;
                        }
                    }
                }

                foreach (IterationArray array in container.ArrayChilds)
                {
                    if (array.Id == componentName)
                    {
                        return array;
                    }
                    else
                    {
                        ReportElement foundDescendant = this.FindComponent(array, componentName);
                        if (foundDescendant != null)
                        {
                            return foundDescendant;
                        }
                    }
                }

                foreach (IterationDetail detail in container.DetailChilds)
                {
                    if (detail.Id == componentName)
                    {
                        return detail;
                    }
                    else
                    {
                        ReportElement foundDescendant = this.FindComponent(detail, componentName);
                        if (foundDescendant != null)
                        {
                            return foundDescendant;
                        }
                    }
                }
            }
            else
            {
                // An array or detail that is not a ContainerBase is searched one level deep, in
                // its own Fields only.
                var parentArray = startElement as IterationArray;
                if (parentArray != null)
                {
                    foreach (Field childControl in parentArray.Fields)
                    {
                        if (childControl.Id == componentName)
                        {
                            return childControl;
                        }
                    }
                }
                else
                {
                    var parentdetail = startElement as IterationDetail;
                    if (parentdetail != null)
                    {
                        foreach (Field childControl in parentdetail.Fields)
                        {
                            if (childControl.Id == componentName)
                            {
                                return childControl;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Complète le rapport en faisant la liaison entre les champs déclarés
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        private void CompleteReport()
        {
            // Ajout des séries dans les structures
            foreach (ChartSerie serie in this._internalSeries)
            {
                // For each series, dimensions 1 and 2 are turned into iterations carrying the
                // fields that feed them; index 0 of the series arrays is not visited. parent is
                // where these iterations are attached: the series' own parent, or a title
                // iteration created for an iterative series.
                Iteration soustitreboucle = null;
                Iteration boucle = null;
                ReportElement parent = null;

                // A title iteration is made only when the base name, the title iteration name and
                // the title field name are all set, which CreateItemOfRDD does only for iterative
                // series. With ChartName "Chart1", series "S1" and base "Orders", its Id is
                // "Chart1_S1_IBase_Orders". It is added to the series' parent, which
                // CreateItemOfRDD checked to be a ContainerBase before storing the series.
                if (!string.IsNullOrEmpty(serie.IterationBaseName) && !string.IsNullOrEmpty(serie.TitleIterationName) && !string.IsNullOrEmpty(serie.TitleFieldName))
                {
                    soustitreboucle = new Iteration(string.Format(CultureInfo.InvariantCulture, "{0}_{1}_IBase_{2}", serie.ChartName, serie.Id, serie.IterationBaseName), serie.IterationBaseName);
                    soustitreboucle.Parent = serie.Parent;
                    soustitreboucle.Report = this._rootComponent;
                    ((ContainerBase)serie.Parent).OrderedComponents.Add(soustitreboucle);
                    ((ContainerBase)serie.Parent).IterationChilds.Add(soustitreboucle);
                    parent = soustitreboucle;

                    // The title field is Alpha and keeps TitleFieldName as its Id, unlike
                    // dimension fields, whose Id is prefixed with their iteration Id.
                    var soustitre = new FieldIterate(serie.TitleFieldName, soustitreboucle.Id);
                    soustitre.FieldType = FieldType.Alpha;
                    soustitre.Parent = soustitreboucle;
                    soustitreboucle.Fields.Add(soustitre);

                    if (soustitreboucle != null)
                    {
                        // The target position is the sum of the offsets still on the container
                        // stack plus the series Left and Top. Subtracting the iteration's current
                        // GlobalLeft and GlobalTop turns it into a relative value: a target of 300
                        // with GlobalLeft 100 gives Left 200. Every iteration created below is
                        // placed the same way.
                        int[] pos = this.GlobalPositions(ComponentIfmType.GraphicSerie, serie.Left, serie.Top);
                        soustitreboucle.Left = pos[0] - soustitreboucle.GlobalLeft;
                        soustitreboucle.Top = pos[1] - soustitreboucle.GlobalTop;
                    }
                }
                else
                {
                    parent = serie.Parent;
                }

                // Only dimensions 1 and 2 are built here.
                int[] dimensions = new[] { 1, 2 };
                // Holds the iterations created for this series, indexed by dimension. It is new
                // for each series, so the two dimensions of one series can share an iteration, but
                // two different series never do.
                var itArray = new Iteration[] { null, null, null };
                foreach (int dim in dimensions)
                {
                    // Id for an iteration created for this dimension, for example "Chart1_S1_2"
                    // for dimension 2.
                    string newId = string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}", serie.ChartName, serie.Id, dim.ToString(CultureInfo.InvariantCulture));
                    bool createFields = true;

                    string fieldName;
                    FieldType fieldType;
                    Iteration it = null;
                    // Only iteration-valued and calculation-valued dimensions produce structure.
                    // ListDataValue and DataValueNull leave the dimension empty.
                    switch (serie.ContentType(dim))
                    {
                        case ContentTypeGraphSerie.DataValueIteration:
                            // The field name and type come straight from the series for this
                            // dimension.
                            fieldName = serie.FieldName[dim];
                            fieldType = serie.FieldType[dim];

                            // On récupère la boucle précédemment ajoutée
                            if (itArray[0] != null && itArray[0].Name == serie.IterationName[dim])
                            {
                                it = itArray[0];
                            }
                            else if (itArray[1] != null && itArray[1].Name == serie.IterationName[dim])
                            {
                                it = itArray[1];
                            }
                            else if (itArray[2] != null && itArray[2].Name == serie.IterationName[dim])
                            {
                                it = itArray[2];
                            }

                            // When dimension 2 names the same iteration as dimension 1, that
                            // iteration is reused and createFields turns false. It is then not
                            // linked a second time, but it still receives this dimension's field.
                            // If both dimensions come from "Lines", the result is one iteration
                            // with two fields.
                            if (it == null)
                            {
                                if (parent is Report)
                                {
                                    it = new Iteration(newId, serie.IterationName[dim]);
                                    it.Report = this._rootComponent;
                                    if (it != null)
                                    {
                                        int[] pos = this.GlobalPositions(ComponentIfmType.GraphicSerie, serie.Left, serie.Top);
                                        it.Left = pos[0] - it.GlobalLeft;
                                        it.Top = pos[1] - it.GlobalTop;
                                    }
                                }
                                else if (parent is Iteration)
                                {
                                    it = new Iteration(newId, serie.IterationName[dim], (Iteration)parent);
                                    it.Report = this._rootComponent;
                                    if (it != null)
                                    {
                                        int[] pos = this.GlobalPositions(ComponentIfmType.GraphicSerie, serie.Left, serie.Top);
                                        it.Left = pos[0] - it.GlobalLeft;
                                        it.Top = pos[1] - it.GlobalTop;
                                    }
                                }
                                else
                                {
                                    // Leaves CompleteReport entirely, not just this series: the
                                    // remaining series, the clearing of the caches and
                                    // ClearAllFieldOnOrder are all skipped.
                                    return;
                                }
                            }
                            else
                            {
                                createFields = false;
                            }

                            // The dimension 1 iteration is remembered so that dimension 2 can nest
                            // under it.
                            if (dim == 1)
                            {
                                boucle = it;
                            }

                            // Only newly created iterations are linked. Dimension 2 nests under
                            // dimension 1 when SubIteration is exactly "True" (case-sensitive) and
                            // dimension 1 produced an iteration. Otherwise the iteration goes
                            // under parent as both an iteration child and an ordered component.
                            if (createFields)
                            {
                                // Environnement marqué comme Sous-Iterate de l'autre
                                if (dim == 2 && serie.SubIteration == "True" && boucle != null)
                                {
                                    it.Parent = boucle;
                                    it.ParentIteration = boucle;
                                    boucle.IterationChilds.Add(it);
                                    boucle.OrderedComponents.Add(it);
                                }
                                else
                                {
                                    it.Parent = parent;
                                    ((ContainerBase)parent).IterationChilds.Add(it);
                                    ((ContainerBase)parent).OrderedComponents.Add(it);
                                }

                                // Recorded only when created, so the lookup above can find it for
                                // dimension 2.
                                itArray[dim] = it;
                            }

                            // Each dimension adds one FieldIterate. Its Id is the iteration Id, a
                            // dot and the field name, for example "Chart1_S1_1.Qty", and its
                            // IterationId is the iteration it lives in.
                            var field1 = new FieldIterate(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", it.Id, fieldName), it.Id);
                            field1.FieldType = fieldType;
                            field1.Parent = it;
                            it.Fields.Add(field1);
                            break;

                        // A calculation dimension needs an iteration path. The named calculation
                        // is expanded with ParseField, and only the iterate fields whose
                        // IterationId equals that path are kept. If none match, the dimension
                        // creates nothing.
                        case ContentTypeGraphSerie.DataValueCalcul:
                            if (!string.IsNullOrEmpty(serie.IterationPath[dim]))
                            {
                                fieldName = serie.FieldName[dim];

                                List<Field> listFields = null;
                                if (this._internalFields.ContainsKey(fieldName))
                                {
                                    listFields = this.ParseField(this._internalFields[fieldName]);
                                }
                                
                                List<Field> listFieldsIterative = null;
                                if (listFields != null && listFields.Count > 0)
                                {
                                    // For example, with the path "Lines", a calculation using two
                                    // fields whose IterationId is "Lines" and one whose
                                    // IterationId is "Orders" keeps only the first two.
                                    listFieldsIterative = listFields.FindAll(@field => (@field is FieldIterate) && ((FieldIterate)@field).IterationId == serie.IterationPath[dim]);
                                }

                                if (listFieldsIterative != null && listFieldsIterative.Count > 0)
                                {
                                    // The reuse rule is the same as for iteration dimensions. A
                                    // reused iteration is not relinked. A new one is linked at
                                    // once: under parent when parent is an Iteration, or under the
                                    // root when parent is the Report.
                                    var itParent = parent as Iteration;
                                    if (itArray[0] != null && itArray[0].Name == serie.IterationName[dim])
                                    {
                                        it = itArray[0];
                                    }
                                    else if (itArray[1] != null && itArray[1].Name == serie.IterationName[dim])
                                    {
                                        it = itArray[1];
                                    }
                                    else if (itArray[2] != null && itArray[2].Name == serie.IterationName[dim])
                                    {
                                        it = itArray[2];
                                    }

                                    if (it == null)
                                    {
                                        if (itParent != null)
                                        {
                                            it = new Iteration(newId, serie.IterationName[dim], itParent);
                                            it.Report = this._rootComponent;
                                            if (it != null)
                                            {
                                                int[] pos = this.GlobalPositions(ComponentIfmType.GraphicSerie, serie.Left, serie.Top);
                                                it.Left = pos[0] - it.GlobalLeft;
                                                it.Top = pos[1] - it.GlobalTop;
                                            }

                                            it.Parent = parent;
                                            itParent.IterationChilds.Add(it);                                           
                                            itParent.OrderedComponents.Add(it);
                                        }
                                        else if (parent is Report)
                                        {
                                            it = new Iteration(newId, serie.IterationName[dim]);
                                            it.Report = this._rootComponent;
                                            it.Parent = this._rootComponent;
                                            if (it != null)
                                            {
                                                int[] pos = this.GlobalPositions(ComponentIfmType.GraphicSerie, serie.Left, serie.Top);
                                                it.Left = pos[0] - it.GlobalLeft;
                                                it.Top = pos[1] - it.GlobalTop;
                                            }

                                            ((Report)parent).IterationChilds.Add(it);
                                            ((Report)parent).OrderedComponents.Add(it); 
                                        }
                                        else
                                        {
                                            // Any other parent ends CompleteReport, with the same
                                            // effect as the return in the iteration case.
                                            return;
                                        }
                                        
                                        itArray[dim] = it;
                                    }

                                    if (dim == 1)
                                    {
                                        boucle = it;
                                    }

                                    // Each kept iterate field is copied into the iteration, with
                                    // an Id built from the iteration Id and the field's Name, and
                                    // the same FieldType. The original fields stay where they
                                    // were.
                                    foreach (Field fieldIterate in listFieldsIterative)
                                    {
                                        var newField = new FieldIterate(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", it.Id, ((FieldIterate)fieldIterate).Name), it.Id);
                                        newField.FieldType = fieldIterate.FieldType;
                                        newField.Parent = it;
                                        it.Fields.Add(newField);
                                    }
                                }
                            }

                            break;
                    }
                }
            }

            // The caches are only needed while reading and resolving series. Emptying them means a
            // later CreateReport on the same loader starts without entries from this one.
            this._internalSeries.Clear();
            this._internalFields.Clear();
            this._withoutContainerFields.Clear();

            // Ordering is settled last, after the series have added their iterations.
            this.ClearAllFieldOnOrder(this._rootComponent);
        }

        /// <summary>
        /// Recursively tidies a container. It removes the Field entries from its ordered list so
        /// that only containers remain, and sorts what is left by position. It then recurses into
        /// each child container, and for every iteration that is not FullWidth it records the later
        /// siblings that overlap it vertically. A null element, such as a child that is not a
        /// ContainerBase, ends the recursion.
        /// </summary>
        private void ClearAllFieldOnOrder(ContainerBase element)
		{
			if (element == null) return;

			element.OrderedComponents.RemoveAll(item => item is Field);

            SortElement(element);

            // count is taken after removal and sorting. The list is read through the property on
            // each access because SortElement replaced it.
            int count = element.OrderedComponents.Count;
            for (int index = 0; index < count; index++)
            {
                var child = element.OrderedComponents[index];
                if (child != null)
                {
					var childElement = child as ContainerBase;

					this.ClearAllFieldOnOrder(childElement);

                    if (child is Iteration)
                    {
                        Iteration iteration = child as Iteration;

                        // Only later siblings in sorted order are compared, so a pair is recorded
                        // on the upper or left iteration only. Another iteration counts as beside
                        // this one when it starts on the same GlobalTop, or strictly inside this
                        // iteration's span of OccurrenceSize. At GlobalTop 100 with OccurrenceSize
                        // 50, one at 130 is beside and one at 150 is not.
                        if (iteration != null && iteration.DimensionMode != IterationDimensionMode.FullWidth)
                        {
                            List<ReportElement> sideIterations = new List<ReportElement>();
                            for (int otherIndex = index + 1; otherIndex < count; otherIndex++)
                            {
                                var otherChild = element.OrderedComponents[otherIndex];
                                if (otherChild != null)
                                {
                                    if (otherChild is Iteration)
                                    {
                                        if (iteration.GlobalTop == otherChild.GlobalTop ||
                                            (iteration.GlobalTop < otherChild.GlobalTop && iteration.GlobalTop + iteration.OccurrenceSize > otherChild.GlobalTop))
                                        {
                                            sideIterations.Add(otherChild);
                                        }
                                    }
                                }
                            }

                            // DataIteratifsBeside is set only when at least one neighbour was
                            // found; otherwise it keeps whatever value it had.
                            if (sideIterations.Count > 0)
                            {
                                iteration.DataIteratifsBeside = new System.Collections.ObjectModel.ReadOnlyCollection<ReportElement>(sideIterations);
                            }
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Insertion sort by Top, then Left, using positions relative to the container. A component
        /// is placed after every entry above it, and after every entry on the same Top whose Left
        /// is not greater, so ties keep their original order. Inserting Top 10, Left 5 into (10,0),
        /// (10,5), (20,0) counts two entries and lands at index 2, before (20,0).
        /// </summary>
        private static void SortElement(ContainerBase element)
        {
            List<ReportElement> resultOrderedComponent = new List<ReportElement>(element.OrderedComponents.Count);
            foreach (var component in element.OrderedComponents)
            {
                int count = 0;
                foreach (var child in resultOrderedComponent)
                {
                    if (component.Top < child.Top)
                    {
                        break;
                    }
                    else if (component.Top == child.Top)
                    {
                        if (component.Left < child.Left)
                        {
                            break;
                        }
                        else
                        {
                            count++;
                        }
                    }
                    else
                    {
                        count++;
                    }
                }

                resultOrderedComponent.Insert(count, component);
            }

            // The old list is emptied before the property points at the new one, so any other
            // holder of the old list sees it empty.
            element.OrderedComponents.Clear();
            element.OrderedComponents = resultOrderedComponent;
        }

        /// <summary>
        /// Update relatives positions if necessary for the current component
        /// </summary>
        /// <param name="type">Type of component</param>
        /// <param name="XPos">x position</param>
        /// <param name="YPos">y position</param>
        private void UpdateRelativesPositions(ComponentIfmType type, int XPos, int YPos)
        {
            // Dans le cas d'un dépilage d'un conteneur
            while (this._internalRelativePosLeftTops.Count >= this._reader.ContainerCount)
            {
                // The stack must hold fewer entries than the reader's open containers before the
                // current component is considered. With ContainerCount 2 and three stored offsets,
                // two are dropped, leaving one.
                this._internalRelativePosLeftTops.RemoveAt(this._internalRelativePosLeftTops.Count - 1);
            }

            // A Form pushes a zero offset. Iteration, Condition, Group and Structure push their
            // own X and Y. All other components push nothing and only read the stack.
            if (type == ComponentIfmType.Form)
            {
                this._internalRelativePosLeftTops.Add(new int[2]);
                return;
            }

            if (type == ComponentIfmType.Iteration || type == ComponentIfmType.Condition || type == ComponentIfmType.Group || type == ComponentIfmType.Structure)
            {
                this._internalRelativePosLeftTops.Add(new[] { XPos, YPos });
            }
        }

        /// <summary>
        /// Get the global position of the component
        /// </summary>
        /// <param name="type">Type of component</param>
        /// <param name="XPos">Relative X Position of component</param>
        /// <param name="YPos">Relative Y Position of component</param>
        /// <returns>Global position of the component</returns>
        private int[] GlobalPositions(ComponentIfmType type, int XPos, int YPos)
        { 
            // Sums all stacked offsets, then adds the component's own position unless it is a
            // container type whose offset is already on the stack. With offsets (0,0) and
            // (20,100), a field at (5,10) is at (25,110), and the group that pushed (20,100) is
            // itself at (20,100). For this to hold, UpdateRelativesPositions must run first for
            // the current component.
            int[] positions = new int[2];
            
            foreach (int[] relatives in this._internalRelativePosLeftTops)
            {
                positions[0] += relatives[0];
                positions[1] += relatives[1];
            }

            switch (type)
            {
                case ComponentIfmType.Form:
                case ComponentIfmType.Condition:
                case ComponentIfmType.Group:
                case ComponentIfmType.Structure:
                case ComponentIfmType.Iteration:
                    break;

                default:
                    positions[0] += XPos;
                    positions[1] += YPos;
                    break;
            }

            return positions;
        }

        /// <summary>
        /// Create component corresponding to natif component from RDD
        /// </summary>
        /// <returns>Composant IFM créé</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        private ReportElement CreateItemOfRDD()
        {
            // Property names for each dimension, with index 0 for label values, 1 for X and 2 for
            // Y. The four arrays hold the data type, the field name, the iteration name and the
            // iteration alias.
            string[] chartParameters = new[] { "RGLabelValues.IFDataType", "RGXValues.IFDataType", "RGYValues.IFDataType" };
            string[] chartParametersName = new[] { "RGLabelValues.IFName", "RGXValues.IFName", "RGYValues.IFName" };
            string[] chartParametersIterationPath = new[] { "RGLabelValues.IIName", "RGXValues.IIName", "RGYValues.IIName" };
            string[] chartParametersIterationName = new[] { "RGLabelValues.IIAlias", "RGXValues.IIAlias", "RGYValues.IIAlias" };

            // Name of the current component and of its native parent. The parent name drives the
            // container lookup for most kinds below.
            string objectName = this._reader.Component.Name;
            string iParentObjectName = this._reader.ParentComponentName;

            ReportElement createdItem = null;
            Field fieldResult = null;
            Iteration it = null;
            ChartSerie gs = null;

            // Position en global
            int xPos = (int)this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_ELT_LEFT, 0);
            // Missing position or size properties read as 0.
            int yPos = (int)this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_ELT_TOP, 0);
            int widthSize = (int)this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_ELT_WIDTH, 0);
            int heightSize = (int)this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_ELT_HEIGHT, 0);

            // Mise à jour des positions relatives
            // Nécessaire non seulement pour un défacto des conteneurs
            // mais aussi par rapport à l'implémentation des positions d'un point de vue env natif (elles sont
            // relatives mais avec en point de référence le plus haut conteneur de l'état (le Form) ce qui nous
            // oblige à calculer les positions réelles
            this.UpdateRelativesPositions(this._reader.Component.Type, xPos, yPos);

            // The remembered chart position survives only across Graphic, InternalGraphic and
            // GraphicSerie components, so a series takes the position of the Graphic read just
            // before it.
            if (this._reader.Component.Type != ComponentIfmType.Graphic && this._reader.Component.Type != ComponentIfmType.InternalGraphic && this._reader.Component.Type != ComponentIfmType.GraphicSerie)
            {
                this._currentChart = null;
            }

            // Parent natif
            ReportElement deducedParent = null;
            // customField receives the name the element gets in the data description. Each kind
            // below reads it from a different property.
            string customField = string.Empty;

            FieldType kindFieldCalcul = FieldType.Unknown; // conserve la valeur finale pour vérification

            // The first component only creates the root. A Form gives its own name; anything else
            // gives its parent's name when there is one. No type-specific handling runs for it,
            // but it still receives position and size at the end.
            if (this._rootComponent == null)
            {
                if (this._reader.Component.Type == ComponentIfmType.Form)
                {
                    this._rootComponent = new Report(objectName);
                }
                else
                {
                    this._rootComponent = new Report(!string.IsNullOrEmpty(iParentObjectName) ? iParentObjectName : objectName);
                }

                createdItem = this._rootComponent;
            }
            else
            {
                switch (this._reader.Component.Type)
                {
                    // The report condition is set only when both the expression text and its tree
                    // are present.
                    case ComponentIfmType.Report:
                        string expression = (string)this._reader.GetPropertyValue("Condition.Expression", string.Empty);
                        byte[] expressiontree = (byte[])this._reader.GetPropertyValue("Condition.ExprTree", null);
                        if (!string.IsNullOrEmpty(expression) && expressiontree != null)
                        {
                            this._rootComponent.Condition = new NativeExpression(expression, expressiontree);
                        }
                        break;

                    // An iteration takes the application name, or the alias when that is empty,
                    // and it needs a native parent. It is attached to the nearest known Report or
                    // Iteration found through GetKnownParent. With no name, or no known parent,
                    // nothing is created.
                    case ComponentIfmType.Iteration:
                        customField = this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_ITERATION_APPNAME, string.Empty).ToString();
                        if (string.IsNullOrEmpty(customField))
                        {
                            customField = this._reader.GetPropertyValue("IterationAlias", string.Empty).ToString();
                        }

                        if (!string.IsNullOrEmpty(customField) && !string.IsNullOrEmpty(iParentObjectName))
                        {
                            deducedParent = this.GetKnownParent(iParentObjectName);
                            if (deducedParent != null)
                            {
                                var report = deducedParent as Report;
                                if (report != null)
                                {
                                    // A top-level iteration is added to the report both as an
                                    // iteration child and as an ordered component.
                                    it = new Iteration(objectName, customField);
                                    it.Report = this._rootComponent;
                                    it.Parent = this._rootComponent;
                                    report.IterationChilds.Add(it);
									report.OrderedComponents.Add(it);
                                }
                                else
                                {
                                    var parentIteration = deducedParent as Iteration;
                                    if (parentIteration != null)
                                    {
                                        // A nested iteration is built with its parent iteration
                                        // and linked into it the same two ways.
                                        it = new Iteration(objectName, customField, parentIteration);
                                        it.Report = this._rootComponent;
                                        it.Parent = deducedParent;
                                        parentIteration.IterationChilds.Add(it);
										parentIteration.OrderedComponents.Add(it);
                                    }
                                }

                                createdItem = it;

                                // Fixe ou flottant
                                bool fixedMode = (bool)this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_ITERATION_FIXED, false);
                                // A fixed iteration takes its occurrence size only when that size
                                // is positive, and is VerticalFixe or HorizontalFixe according to
                                // the vertical flag. A floating iteration is FullWidth, with
                                // OccurrenceSize set to the iteration's Height.
                                if (fixedMode)
                                {
                                    // Nombre d'occurrence présent par itération
                                    // Il faut maintenant préciser comment la hauteur / largeur doit être fixée 
                                    int occurrencesSize = (int)this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_ITERATION_OCCSIZE, -1);
                                    if (occurrencesSize > 0)
                                    {
                                        it.OccurrenceSize = occurrencesSize;
                                    }

                                    bool vertical = (bool)this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_ITERATION_VERTICAL, false);
                                    if (vertical)
                                    {
                                        // Hauteur
                                        it.DimensionMode = IterationDimensionMode.VerticalFixe;
                                    }
                                    else
                                    {
                                        // Largeur
                                        it.DimensionMode = IterationDimensionMode.HorizontalFixe;
                                    }
                                }
                                else
                                {
                                    // Mode flottant
                                    it.DimensionMode = IterationDimensionMode.FullWidth;
                                    it.OccurrenceSize = it.Height;
                                }

                                // Condition
                                string conditionExpression = (string)this._reader.GetPropertyValue("Condition.Expression", string.Empty);
                                byte[] conditionExpressionTree = (byte[])this._reader.GetPropertyValue("Condition.ExprTree", null);
                                // As for the report condition, both the text and the tree are
                                // needed.
                                if (!string.IsNullOrEmpty(conditionExpression) && conditionExpressionTree != null)
                                {
                                    it.Condition = new NativeExpression(conditionExpression, conditionExpressionTree);
                                }

                                // Trier
                                int indexTri = 1;
                                // Sort keys are read as SortField1Name, SortField2Name and so on,
                                // until a name is empty or absent. A key is descending whenever a
                                // Kind property with the same number exists, whatever its value.
                                while (true)
                                {
                                    string fieldtri =
                                        (string)this._reader.GetPropertyValue(string.Format(CultureInfo.InvariantCulture, "SortField{0}Name", indexTri));
                                    if (string.IsNullOrEmpty(fieldtri))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        SortDirection directiontri =
                                            this._reader.ComponentValueProperties.ContainsKey(string.Format(CultureInfo.InvariantCulture, "SortField{0}Kind", indexTri))
                                            ? SortDirection.Descendant : SortDirection.Ascendant;
                                        it.SortDescriptions.Add(new SortDescription(fieldtri, directiontri));
                                    }

                                    indexTri++;
                                }
                            }
                        }

                        break;

                    // Plain field kinds are named by CustomField and are skipped without one. The
                    // field goes under the nearest known container, or under the root when that
                    // lookup gives a non-container or nothing. It is also parked in the pending
                    // dictionary under its name, one list entry per placement, so that later data
                    // components can move it.
                    case ComponentIfmType.Field:
                    case ComponentIfmType.FieldArray:
                    case ComponentIfmType.FieldDetail:
                    case ComponentIfmType.CheckBox:
                    case ComponentIfmType.ListBox:
                    case ComponentIfmType.Image:
                    case ComponentIfmType.CodeBarre:

                        customField = this._reader.GetPropertyValue("CustomField", string.Empty).ToString();
                        if (!string.IsNullOrEmpty(customField))
                        {
                            fieldResult = new Field(customField);
                            if (!string.IsNullOrEmpty(iParentObjectName))
                            {
                                deducedParent = this.GetKnownParent(iParentObjectName);
                                if (deducedParent != null)
                                {
                                    if (deducedParent is ContainerBase)
                                    {
                                        fieldResult.Parent = deducedParent;
                                    }
                                    else
                                    {
                                        // Parent le rootDocument.
                                        fieldResult.Parent = this._rootComponent;
                                    }
                                }
                                else
                                {
                                    // Parent le rootDocument.
                                    fieldResult.Parent = this._rootComponent;
                                }
                            }

                            // On le met en attente pour dbf et autres
                            List<Field> lf = null;
                            // Several placements of the same name accumulate in one list. Most
                            // later lookups use only its first entry, while details and arrays
                            // convert every entry.
                            if (this._withoutContainerFields.ContainsKey(customField))
                            {
                                lf = this._withoutContainerFields[customField];
                            }
                            else
                            {
                                lf = new List<Field>();
                                this._withoutContainerFields.Add(customField, lf);
                            }

                            lf.Add(fieldResult);

                            // The field is also listed in its parent's ordered components.
                            // ClearAllFieldOnOrder removes these Field entries again once the
                            // ordering is final.
                            createdItem = fieldResult;
                            ((ContainerBase)((ReportElement)fieldResult.Parent)).OrderedComponents.Add(fieldResult);
                        }

                        break;

                    // A unique value takes the placement parked under its object name, removing
                    // that key; failing that, it takes the first placement under its application
                    // name. Otherwise a new FieldUnique is made. The result is renamed to the
                    // application name, registered under it if absent, typed, and attached
                    // directly to the root's Fields.
                    case ComponentIfmType.DataUnique:
                        customField = this._reader.GetPropertyValue("ApplicationName", string.Empty).ToString();
                        // The native type string goes through NativeReportComponent.GetFieldType
                        // and then ConvertType. Details, arrays and iterates use the same pair.
                        kindFieldCalcul = ConvertType(NativeReportComponent.GetFieldType(this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_FIELD_TYPE, string.Empty).ToString()));
                        if (string.IsNullOrEmpty(customField))
                        {
                            customField = objectName;
                        }

                        if (!string.IsNullOrEmpty(customField))
                        {
                            try
                            {
                                // Nous sommes obligés de déplacer le champ car au début ifm nous prend le plus haut conteneur qu'il connaisse
                                // et qui appartient à l'état natif (item généré dans le cas ou desitems sont mis en attente de conteneur (exemple: UNIQUE)
                                if (this._withoutContainerFields.ContainsKey(objectName))
                                {
                                    fieldResult = this._withoutContainerFields[objectName][0];
                                    this._withoutContainerFields.Remove(objectName);
                                }
                                else if (this._withoutContainerFields.ContainsKey(customField))
                                {
                                    fieldResult = this._withoutContainerFields[customField][0];
                                }

                                if (fieldResult == null)
                                {
                                    fieldResult = new FieldUnique(customField, kindFieldCalcul);
                                }
                                else
                                {
                                    fieldResult.Id = customField;
                                }

                                if (fieldResult != null)
                                {
                                    if (!this._withoutContainerFields.ContainsKey(customField))
                                    {
                                        List<Field> lf = new List<Field>();
                                        lf.Add(fieldResult);
                                        this._withoutContainerFields.Add(customField, lf);
                                    }

                                    fieldResult.FieldType = kindFieldCalcul;
                                    fieldResult.Parent = this._rootComponent;
                                    this._rootComponent.Fields.Add(fieldResult);
                                }

                                createdItem = fieldResult;
                            }
                            catch (ArgumentNullException)
                            {
                                // Valeur nulle car chaine de caractère vide
                            }
                        }

                        break;

                    // Each placement parked under the object name becomes a FieldDetail with the
                    // same Left, Top and parent. All of them are listed under the application name
                    // and moved into a row detail by MoveFields. Without placements, a single
                    // FieldDetail at 0,0 under the root is added to DetailFields only. createdItem
                    // stays null in both cases, so the final positioning step does not touch these
                    // fields.
                    case ComponentIfmType.DataDetail:
                        customField = this._reader.GetPropertyValue("ApplicationName", string.Empty).ToString();
                        kindFieldCalcul = ConvertType(NativeReportComponent.GetFieldType(this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_FIELD_TYPE, string.Empty).ToString()));
                        if (string.IsNullOrEmpty(customField))
                        {
                            customField = objectName;
                        }

                        if (!string.IsNullOrEmpty(customField))
                        {
                            try
                            {
                                List<Field> lf = null;
                                if (this._withoutContainerFields.ContainsKey(objectName))
                                {
                                    lf = this._withoutContainerFields[objectName];
                                    this._withoutContainerFields.Remove(objectName);
                                }

                                // On met les positions du conteneurs et on le met dans celui-ci
                                if (lf != null && lf.Count > 0)
                                {
                                    List<Field> lfDetail = null;
                                    foreach (var field in lf)
                                    {
                                        fieldResult = new FieldDetail(customField, kindFieldCalcul);
                                        fieldResult.Left = field.Left;
                                        fieldResult.Top = field.Top;
                                        fieldResult.Parent = field.Parent;
                                        if (lfDetail == null)
                                        {
                                            lfDetail = new List<Field>();

                                            // On le point vers un detail lui aussi!
                                            this._withoutContainerFields.Add(customField, lfDetail);
                                        }

                                        // All detail copies share one list, so later lookups by
                                        // the application name see every placement, and the
                                        // parsers use the first.
                                        lfDetail.Add(fieldResult);

                                        this.MoveFields(fieldResult, ComponentIfmType.DataDetail);
                                    }
                                }
                                else
                                {
                                    fieldResult = new FieldDetail(customField, kindFieldCalcul);
                                    fieldResult.Left = 0;
                                    fieldResult.Top = 0;
                                    fieldResult.Parent = this._rootComponent;
                                    if (!this._rootComponent.DetailFields.Any(item => item.Id == fieldResult.Id))
                                    {
                                        this._rootComponent.DetailFields.Add(fieldResult);
                                    }
                                }
                            }
                            catch (ArgumentNullException)
                            {
                                // Valeur nulle car chaine de caractère vide
                            }
                        }

                        break;

                    // Arrays work like details. Each parked placement becomes a FieldArray with
                    // the same Left, Top and parent, is listed under the application name, and is
                    // grouped per row by MoveFields. createdItem is not set, so their positions
                    // are the ones copied from the placements.
                    case ComponentIfmType.DataArray:
                        customField = this._reader.GetPropertyValue("ApplicationName", string.Empty).ToString();
                        kindFieldCalcul = ConvertType(NativeReportComponent.GetFieldType(this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_FIELD_TYPE, string.Empty).ToString()));
                        if (string.IsNullOrEmpty(customField))
                        {
                            customField = objectName;
                        }

                        if (!string.IsNullOrEmpty(customField))
                        {
                            try
                            {
                                // Solution pour prise en charge des tableaux

                                // on récupère le field dans le stockage temporaire (dans attente)
                                List<Field> lf = null;
                                if (this._withoutContainerFields.ContainsKey(objectName))
                                {
                                    lf = this._withoutContainerFields[objectName];

                                    // on le retire de la liste temporaire pour l'attacher à une étendue connue
                                    this._withoutContainerFields.Remove(objectName);
                                }

                                // on vérifie que le conteneur est trouvable dans la hiérarchie des conteneurs
                                // on positionne les éléments de ces derniers au bon endroit
                                if (lf != null && lf.Count > 0)
                                {
                                    List<Field> lfarray = null;
                                    foreach (var field in lf)
                                    {
                                        // Création du nouveau composant contenu
                                        fieldResult = new FieldArray(customField, kindFieldCalcul);
                                        fieldResult.Left = field.Left;
                                        fieldResult.Top = field.Top;

                                        // Inutile en théorie
                                        fieldResult.Parent = field.Parent;

                                        if (lfarray == null)
                                        {
                                            lfarray = new List<Field>();

                                            // On le point vers un detail lui aussi!
                                            this._withoutContainerFields.Add(customField, lfarray);
                                        }

                                        lfarray.Add(fieldResult);

                                        this.MoveFields(fieldResult, ComponentIfmType.DataArray);
                                    }
                                }

                                fieldResult = new FieldArray(customField, kindFieldCalcul);
                                fieldResult.Left = 0;
                                fieldResult.Top = 0;
                                fieldResult.Parent = this._rootComponent;
                            }
                            catch (ArgumentNullException)
                            {
                                // Valeur nulle car chaine de caractère vide
                            }
                        }

                        break;

                    // An iterate value needs its application name and the Id of its iteration,
                    // read from the Iteration property. Its full name joins the two with a dot,
                    // for example "Lines.Qty". If that name is already registered, nothing new is
                    // made.
                    case ComponentIfmType.DataIterate:
                        customField = this._reader.GetPropertyValue("ApplicationName", string.Empty).ToString();
                        kindFieldCalcul = ConvertType(NativeReportComponent.GetFieldType(this._reader.GetPropertyValue(NativeReportDescriptionLoader.PROPNAME_FIELD_TYPE, string.Empty).ToString()));
                        if (string.IsNullOrEmpty(customField))
                        {
                            customField = objectName;
                        }

                        string ParentBoucle = this._reader.GetPropertyValue("Iteration", string.Empty).ToString();
                        if (!string.IsNullOrEmpty(customField) && !string.IsNullOrEmpty(ParentBoucle))
                        {
                            try
                            {
                                // Solution avec boucle
                                // on récupère le field dans le stockage temporaire (dans attente)
                                Field pendingField = null;
                                if (this._withoutContainerFields.ContainsKey(objectName))
                                {
                                    // Only the first placement under the object name supplies
                                    // position and parent, and the key is removed.
                                    pendingField = this._withoutContainerFields[objectName][0];

                                    // on le retire de la liste temporaire pour l'attacher à une étendue connue
                                    this._withoutContainerFields.Remove(objectName);
                                }

                                string iterateAppName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", ParentBoucle, customField);
                                if (!this._withoutContainerFields.ContainsKey(iterateAppName))
                                {
                                    // The new field's IterationId is the iteration named by the
                                    // Iteration property, and MoveFields uses it to find its
                                    // container.
                                    fieldResult = new FieldIterate(iterateAppName, ParentBoucle);

									// on vérifie que le conteneur est trouvable dans la hiérarchie des conteneurs
                                    // on positionne les éléments de ces derniers au bon endroit
                                    if (pendingField != null)
                                    {
                                        fieldResult.Left = pendingField.Left;
                                        fieldResult.Top = pendingField.Top;

                                        // Inutile en théorie
                                        fieldResult.Parent = pendingField.Parent;
                                    }
                                    else
                                    {
                                        fieldResult.Parent = this._rootComponent;
                                    }
                                    
                                    // One list is registered under both the full name and the
                                    // object name, so a lookup by either name reaches the same
                                    // field.
                                    List<Field> lfarrayIterate = new List<Field>() { fieldResult };
                                    this._withoutContainerFields.Add(fieldResult.Id, lfarrayIterate);  // par FullPath
                                    this._withoutContainerFields.Add(objectName, lfarrayIterate);      // par ObjectName
                                    fieldResult.FieldType = kindFieldCalcul;
                                    // MoveFields puts the field into the iteration whose Id
                                    // matches ParentBoucle, if that iteration is already in the
                                    // tree.
                                    this.MoveFields(fieldResult, ComponentIfmType.DataIterate);
                                    createdItem = fieldResult;
                                }

                                // Dans le cas d'un itérate, la prise en charge est différente puisqu'on ne connaît pas
                                // un conteneur a priori (ex Iteration ou Detail) donc on stocke en interne le champ
                                // et dans un 2nd temps on vérifie la boucle qui a généré ce champ afin de faire communiquer
                                // les deux faces de cet éléments
                            }
                            catch (ArgumentNullException)
                            {
                                // Valeur nulle car chaine de caractère vide
                            }
                        }

                        break;

                    // A text needs non-empty content. It is placed like a plain field but kept
                    // only in _internalFields, not in any container list. The first text with a
                    // given Id wins.
                    case ComponentIfmType.DataText:
                        string text = this._reader.GetPropertyValue("Text", string.Empty).ToString();
                        if (!string.IsNullOrEmpty(text))
                        {
                            fieldResult = new FieldText(objectName, text);
                            if (!string.IsNullOrEmpty(iParentObjectName))
                            {
                                deducedParent = this.GetKnownParent(iParentObjectName);
                                if (deducedParent != null)
                                {
                                    if (deducedParent is ContainerBase)
                                    {
                                        fieldResult.Parent = deducedParent;
                                    }
                                    else
                                    {
                                        // Trop tôt pour placer le texte (peut venir d'un conteneur inexistant Form: ...)
                                        fieldResult.Parent = this._rootComponent;
                                    }
                                }
                                else
                                {
                                    // Trop tôt pour placer le texte
                                    fieldResult.Parent = this._rootComponent;
                                }
                            }

                            if (!this._internalFields.ContainsKey(fieldResult.Id))
                            {
                                this._internalFields.Add(fieldResult.Id, fieldResult);
                            }

                            createdItem = fieldResult;
                        }

                        break;

                    // A calculation is kept only when its expression tree exists; the expression
                    // text may be empty. Its parent and storage follow the text case.
                    case ComponentIfmType.DataCalcul:
                        string formulaExpression = this._reader.GetPropertyValue("Formula.Expression", string.Empty).ToString();
                        object expressionTree = this._reader.GetPropertyValue("Formula.ExprTree", null);
                        if (expressionTree != null)
                        {
                            fieldResult = new FieldCalcul(objectName, formulaExpression, expressionTree);
                            if (!string.IsNullOrEmpty(iParentObjectName))
                            {
                                deducedParent = this.GetKnownParent(iParentObjectName);
                                if (deducedParent != null)
                                {
                                    if (deducedParent is ContainerBase)
                                    {
                                        fieldResult.Parent = deducedParent;
                                    }
                                    else
                                    {
                                        // Trop tôt pour placer le calcul (peut venir d'un conteneur inexistant: Form
                                        fieldResult.Parent = this._rootComponent;
                                    }
                                }
                                else
                                {
                                    // Trop tôt pour placer le texte
                                    fieldResult.Parent = this._rootComponent;
                                }
                            }

                            if (!this._internalFields.ContainsKey(fieldResult.Id))
                            {
                                this._internalFields.Add(fieldResult.Id, fieldResult);
                            }

                            createdItem = fieldResult;
                        }

                        break;

                    // A total needs the name of the totalled field. A weighted field, when
                    // present, selects the three-argument constructor. Parent and storage follow
                    // the text case.
                    case ComponentIfmType.DataTotal:
                        string customFieldTotal = this._reader.GetPropertyValue("CustomField", string.Empty).ToString();
                        string weightedCustomFieldTotal = this._reader.GetPropertyValue("WeightedCustomField", string.Empty).ToString();
                        if (!string.IsNullOrEmpty(customFieldTotal))
                        {
                            if (string.IsNullOrEmpty(weightedCustomFieldTotal))
                            {
                                fieldResult = new FieldTotal(objectName, customFieldTotal);
                            }
                            else
                            {
                                fieldResult = new FieldTotal(objectName, customFieldTotal, weightedCustomFieldTotal);
                            }

                            if (!string.IsNullOrEmpty(iParentObjectName))
                            {
                                deducedParent = this.GetKnownParent(iParentObjectName);

                                // Calcul vers conteneur connu
                                if (deducedParent != null)
                                {
                                    if (deducedParent is ContainerBase)
                                    {
                                        fieldResult.Parent = deducedParent;
                                    }
                                    else
                                    {
                                        // Trop tôt pour placer le calcul (peut venir d'un conteneur inexistant Form:
                                        fieldResult.Parent = this._rootComponent;
                                    }
                                }
                                else
                                {
                                    // Trop tôt pour placer le texte
                                    fieldResult.Parent = this._rootComponent;
                                }
                            }

                            if (!this._internalFields.ContainsKey(fieldResult.Id))
                            {
                                this._internalFields.Add(fieldResult.Id, fieldResult);
                            }

                            createdItem = fieldResult;
                        }

                        break;

                    // The chart's global position is kept for the series that follow it.
                    case ComponentIfmType.Graphic:

                        // Par prudence, il faut considérer que la chaine peut être vide donc le component aurait était afecté depuis la derniere série
                        this._currentChart = this.GlobalPositions(this._reader.Component.Type, xPos, yPos);
                        break;

                    case ComponentIfmType.GraphicSerie:

                        // Création de la série
                        TypeGraphSerie typeG = TypeGraphSerie.Unknown;
                        // Series of unrecognised types are skipped entirely.
                        if (GetTypeGraphSerie(this._reader.Component.TypeAsString, out typeG))
                        {
                            ContentTypeGraphSerie[] dataTypes = new ContentTypeGraphSerie[3];
                            string[] fieldsExtraction = new string[3];
                            string[] fieldsExtractionIteratif = new string[3];
                            FieldType[] fieldsType = new FieldType[3];
                            string[] fieldsAlias = new string[3];

                            // Détermine s'il s'agit de data existant
                            var containerParent = this._reader.GetParentContainer(iParentObjectName);
                            // A KeyNotFoundException while reading value types, names or field
                            // types marks all three dimensions as DataValueNull. Values read
                            // before the exception are kept.
                            try
                            {
                                dataTypes[0] = GetDataTypeGraphSerie(this._reader.GetPropertyValue("RGLabelValues.ValueType", string.Empty).ToString());
                                dataTypes[1] = GetDataTypeGraphSerie(this._reader.GetPropertyValue("RGXValues.ValueType", string.Empty).ToString());
                                // The Y value type is read only when the property exists.
                                if (this._reader.ComponentValueProperties.ContainsKey("RGYValues.ValueType"))
                                {
                                    dataTypes[2] = GetDataTypeGraphSerie(this._reader.GetPropertyValue("RGYValues.ValueType", string.Empty).ToString());
                                }

                                fieldsExtraction[0] = this._reader.GetPropertyValue(chartParametersName[0], string.Empty).ToString();
                                fieldsExtraction[1] = this._reader.GetPropertyValue(chartParametersName[1], string.Empty).ToString();
                                fieldsExtraction[2] = this._reader.GetPropertyValue(chartParametersName[2], string.Empty).ToString();

                                fieldsExtractionIteratif[0] = this._reader.GetPropertyValue(chartParametersIterationPath[0], string.Empty).ToString();
                                fieldsExtractionIteratif[1] = this._reader.GetPropertyValue(chartParametersIterationPath[1], string.Empty).ToString();
                                fieldsExtractionIteratif[2] = this._reader.GetPropertyValue(chartParametersIterationPath[2], string.Empty).ToString();

                                // Lit le type du champ
                                fieldsType[0] = ConvertType(NativeReportComponent.GetFieldType(this._reader.GetPropertyValue(chartParameters[0], string.Empty).ToString()));
                                fieldsType[1] = ConvertType(NativeReportComponent.GetFieldType(this._reader.GetPropertyValue(chartParameters[1], string.Empty).ToString()));
                                fieldsType[2] = ConvertType(NativeReportComponent.GetFieldType(this._reader.GetPropertyValue(chartParameters[2], string.Empty).ToString()));
                            }
                            catch (KeyNotFoundException)
                            {
                                // Lancé si le content n'est pas défini
                                dataTypes[0] = ContentTypeGraphSerie.DataValueNull;
                                dataTypes[1] = ContentTypeGraphSerie.DataValueNull;
                                dataTypes[2] = ContentTypeGraphSerie.DataValueNull;
                            }

                            // Aliases are read outside the try, so they are filled even when the
                            // types fell back to DataValueNull.
                            fieldsAlias[0] = this._reader.GetPropertyValue(chartParametersIterationName[0], string.Empty).ToString();
                            fieldsAlias[1] = this._reader.GetPropertyValue(chartParametersIterationName[1], string.Empty).ToString();
                            fieldsAlias[2] = this._reader.GetPropertyValue(chartParametersIterationName[2], string.Empty).ToString();

                            // A series is stored only when it has a native parent and at least one
                            // iteration name or alias. Otherwise it is dropped without error.
                            if (!string.IsNullOrEmpty(iParentObjectName))
                            {
                                // Il y a une relation parent/enfant
                                if (!string.IsNullOrEmpty(fieldsExtractionIteratif[0]) || !string.IsNullOrEmpty(fieldsExtractionIteratif[1]) || !string.IsNullOrEmpty(fieldsExtractionIteratif[2])
                                    || !string.IsNullOrEmpty(fieldsAlias[0]) || !string.IsNullOrEmpty(fieldsAlias[1]) || !string.IsNullOrEmpty(fieldsAlias[2]))
                                {
                                    // Crée les champs internes
                                    ReportElement deducedParent2 = this.GetKnownParent(iParentObjectName);
                                    // The series' parent must resolve to a ContainerBase. If it
                                    // does not, ReportingDataException is thrown and the whole
                                    // CreateReport call fails.
                                    if (deducedParent2 != null && deducedParent2 is ContainerBase)
                                    {
                                        gs = new ChartSerie(objectName, containerParent, dataTypes, typeG);
                                        // Names are stored as read: IterationName receives the
                                        // iteration-name properties and IterationPath receives the
                                        // alias properties.
                                        gs.IterationName = fieldsExtractionIteratif;
                                        gs.FieldName = fieldsExtraction;
                                        gs.FieldType = fieldsType;
                                        gs.IterationPath = fieldsAlias;
                                        gs.SubIteration = this._reader.GetPropertyValue("RGYValues.ChildIteration", string.Empty).ToString();
                                        gs.Parent = deducedParent2;

                                        // The iterative-series settings are used only when
                                        // IterativeSerie reads exactly "True". Otherwise they are
                                        // set to empty strings, and CompleteReport then makes no
                                        // title iteration.
                                        if (this._reader.GetPropertyValue("IterativeSerie", "False").ToString() == "True")
                                        {
                                            gs.IterationBaseName = this._reader.GetPropertyValue("ISName", string.Empty).ToString();
                                            gs.TitleIterationName = this._reader.GetPropertyValue("ISFIterationPath", string.Empty).ToString();
                                            gs.TitleFieldName = this._reader.GetPropertyValue("ISFName", string.Empty).ToString();
                                        }
                                        else
                                        {
                                            gs.IterationBaseName = string.Empty;
                                            gs.TitleIterationName = string.Empty;
                                            gs.TitleFieldName = string.Empty;
                                        }

                                        // Without a preceding Graphic, the series keeps the Left
                                        // and Top its constructor gave it.
                                        if (this._currentChart != null)
                                        {
                                            gs.Left = this._currentChart[0];
                                            gs.Top = this._currentChart[1];
                                        }

                                        // stock la série dans la liste dédiée
                                        this._internalSeries.Add(gs);
                                        // Stored series are turned into structure only by
                                        // CompleteReport, after the whole stream is read.
                                        createdItem = gs;
                                    }
                                    else
                                    {
                                        throw new ReportingDataException("The serie haven't found parent.");
                                    }
                                }
                            }
                        }

                        break;
                }
            }

            // Enregistrement de l'item
            if (createdItem != null && !(createdItem is ChartSerie))
            {
                // Series are excluded because CompleteReport positions their iterations. For every
                // other element, the global position minus its current GlobalLeft and GlobalTop is
                // stored as Left and Top: a global 25 with a current GlobalLeft of 20 stores Left
                // 5.
                int[] pos = this.GlobalPositions(this._reader.Component.Type, xPos, yPos);

                // Positions relatives
                createdItem.Left = pos[0] - createdItem.GlobalLeft;
                createdItem.Top = pos[1] - createdItem.GlobalTop;
                // Width and Height are taken as read, without any conversion.
                createdItem.Width = widthSize;
                createdItem.Height = heightSize;
            }

            return createdItem;
        }

        /// <summary>
        /// Default filter. It starts each component with empty exclusion lists, reads every
        /// component whose type string maps to a known component type, and for images leaves out
        /// the Picture.Data property.
        /// </summary>
        private void DefaultComponentFilter(object sender, NativeReportComponentFilterEventArgs e)
        {
            bool CanRead = false;
            e.ClearPropertiesNameToExclude();
            e.ClearPropertiesValueTypeToExclude();
            ComponentIfmType type = NativeReportComponent.GetComponentType(e.ComponentTypeAsString);
            CanRead = type != ComponentIfmType.Unknown;
            if (CanRead && type == ComponentIfmType.Image)
            {
                e.AddPropertyNameToExclude("Picture.Data");
            }

            e.CanRead = CanRead;
        }
    }
}
