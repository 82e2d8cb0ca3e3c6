#if CODE_ANALYSIS
using System.Diagnostics.CodeAnalysis; 
#endif
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using Lanlavik.IO;
using Lanlavik.Reporting.ReportDescription;

namespace Lanlavik.Reporting.Designing.IO
{
    /// <summary>
    /// Loads informations from an elements file into application's memory.
    /// </summary>
    /// <remarks>
    /// The designer elements file must be a file formatted as an INI file but where the name of entries
    /// wasn't predefined as this unique.
    /// Furthermore, the elements file isn't had the same format of a standard ini description file.
    /// There isn't text around entries like REPORTNAME or @1 that are in reports descriptions files.
    /// Also, all the information for about an entry is in the value of this. The information are reported
    /// as a simple series and are separated by some special chars.
    /// <note type="tip">
    /// The separation between differents informations, about an entry, are always a pipe (|).
    /// For example, the value about an entry for an unique field is "LIB_SEC=Entreprise|A|25|||N|Y".
    /// Note that there is always one equal separator (=) between name and value of this entry.
    /// Also, the pipes are recognize differently about their contexts.
    /// Pipes between names and values are "equal pipes" and the others are "value pipes".
    /// </note>
    /// List of informations about a field:
    /// <list type="number">
    /// <item>
    /// <term>Name: name of field (light variable name for use into expressions).</term>
    /// </item>
    /// <item>
    /// <term>Description: title of field (hi human understanding).</term>
    /// </item>
    /// <item>
    /// <term>Type: type of field (see char constants for the meaning of values char).</term>
    /// </item>
    /// <item>
    /// <term>Format : default format for the display of value of field.</term>
    /// </item>
    /// <item>
    /// <term>Limit of length: the limit of allowed length for an alpha type field or image type field.</term>
    /// </item>
    /// <item>
    /// <term>Can edit: said if field can be value edited during the report preview.</term>
    /// </item>
    /// <item>
    /// <term>Iteration: said if the unique field is also used as an iteration field.</term>
    /// </item>
    /// <item>
    /// <term>Sort: said if the unique field is also used as a sort field.</term>
    /// </item>
    /// <item>
    /// <term>Rich text: said if the field contains a rich text, followed by 1 for an advanced rich text.</term>
    /// </item>
    /// </list>
    /// List of informations about an iteration:
    /// <list type="number">
    /// <item>
    /// <term>Name: name of iteration (light variable name for use into expressions).</term>
    /// </item>
    /// <item>
    /// <term>Label: title of iteration (hi human understanding).</term>
    /// </item>
    /// <item>
    /// <term>Is master: said if the iteration is the mater iteration of the report.</term>
    /// </item>
    /// </list>
    /// </remarks>
    public class DesignerElementsReader : DisposableBase
    {

        /*Principles: 
         * List fields from sections UniqueFields
         * Link fields to iteration and link iterations together also with informations in sections #Iteration. 
         * For that, need read sections for build list of iterations and their fields than:
         * To define links between fields and iteration: if name of the field is in the information lisy of an iteration 
         * it's a field for this iteration
         * To define links between iteration: if the name of an iteration is in child list of iteration it's a childs for 
         * this iteration
         * Obligation: all have different names*/

        #region Internal Constants
        //Standards IO's markers
        private const string UniqueFieldsSection = "UniqueFields";
        private const string IterationsSection = "Iterations";
        private const char PrefixeFieldIteration = '#';
        private const char PrefixeSortFieldIteration = '$';
        private const char PrefixeSubIteration = '%';
        internal const char SeparatorNameAndValueEntry = '=';
        internal const char SeparatorValuesOfEntry = '|';
        //Markers of type
        internal const char AlphaType_ValueEntry = 'A';
        internal const char CurencyType_ValueEntry = 'C';
        internal const char DateType_ValueEntry = 'D';
        internal const char ImagType_ValueEntry = 'I';
        internal const char ListType_ValueEntry = 'L';
        internal const char NumType_ValueEntry = 'N';
        //Other
        internal const string ValueTrue = "Y";
        internal const string ValueOne = "1";
        #endregion

        #region Private Fields
        private Stream _designerElementsStream;
        private IniReader _internalReader;
        private Dictionary<string, FieldDesignInfo> _uniqueFields;
        private Dictionary<string, IterationDesignInfo> _allIterations;
        #endregion

        #region Public Constructors
        /// <summary>
        /// Create an instance of a designer elements reader with a stream given permiting read a file under 
        /// the standard format.
        /// </summary>
        /// <param name="designerElementsFileStream">The stream to use for read a file.</param>
        public DesignerElementsReader(Stream designerElementsFileStream)
        {
            if (designerElementsFileStream == null)
                throw new ArgumentNullException("designerElementsFileStream", "Reading cann't be if the stream isn't given.");
            if (!designerElementsFileStream.CanRead)
                throw new ArgumentException("The stream given cann't be read.", "designerElementsFileStream");

            _designerElementsStream = new MemoryStream();
            StreamHelper.CopyStream(designerElementsFileStream, _designerElementsStream);
            _designerElementsStream.Seek(0, SeekOrigin.Begin);
            Initialization();
        }

        /// <summary>
        /// Create an instance of a designer elements reader with the absolute path of file to read given permiting read this 
        /// as a file under the standard format.
        /// </summary>
        /// <param name="designerElementsFilePath">The absolute path of file.</param>
        public DesignerElementsReader(string designerElementsFilePath)
        {
            if (string.IsNullOrEmpty(designerElementsFilePath))
                throw new ArgumentNullException("designerElementsFilePath", "Reading cann't be if the path of file to read isn't given.");
            if (!File.Exists(designerElementsFilePath))
                throw new ArgumentException("The path of file to read don't exist.", "designerElementsFilePath");

            _designerElementsStream = new FileStream(designerElementsFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            Initialization();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The list of all unique fields read from the elements file. 
        /// </summary>
        /// <remarks>
        /// A unique field is not lined to an iteration as a varying field but this could be redefined as a 
        /// varying field within an iteration if this field has an iterateur prefixe in the name of informations.
        /// </remarks>
        public System.Collections.ObjectModel.Collection<FieldDesignInfo> UniqueFields
        {
            get
            {
                if (_uniqueFields == null) //Build the list of unique fields
                {
                    _uniqueFields = new Dictionary<string, FieldDesignInfo>();
                    LoadDesignerElements();
                }
                return new System.Collections.ObjectModel.Collection<FieldDesignInfo>(_uniqueFields.Values.ToList());
            }
        }

        /// <summary>
        /// [PrivateAcces] Dictionary to get iterations permiting modifings if necessary (internal use).
        /// </summary>
        /// <remarks>
        /// A private access permit a recursive list for currrent instance if the list of all iterations are empty.
        /// </remarks>
        internal Dictionary<string, IterationDesignInfo> PrivateAcces_AllIterations
        {
            get
            {
                if (_allIterations == null) //Build the list of all iterations
                {
                    _allIterations = new Dictionary<string, IterationDesignInfo>();
                    LoadDesignerElements();
                }
                return _allIterations;
            }
        }

        /// <summary>
        /// The list of all iterations to use in the report.
        /// </summary>
        /// <remarks>
        /// Iterations definitions confirm existence of other entries. If an entry is define in iterations the same type in unique fields,
        /// this is no problem. In fact, the unique field must be discard for use this has an iteration field because information 's list of 
        /// iteration can be more complete (like form).
        /// For example, we unique fields (type, name, label, form) and iterations we find (type, name, form). The form of the heading in iterations
        /// will be used.
        /// </remarks>
        public System.Collections.ObjectModel.Collection<IterationDesignInfo> AllIterations
        {
            get
            {
                if (_allIterations == null) //Build the list of all iterations
                {
                    _allIterations = new Dictionary<string, IterationDesignInfo>();
                    LoadDesignerElements();
                }
                return new System.Collections.ObjectModel.Collection<IterationDesignInfo>(_allIterations.Values.ToList());
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Build the list of unique fields of an iteration from its name.
        /// </summary>
        /// <param name="iterationName">Name of an iteration to build list of unique fields.</param>
        /// <returns>The list of unique fields of this iteration.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// The name of iteration doesn't given.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// No iteration with this name exists.
        /// </exception>
        public System.Collections.ObjectModel.Collection<FieldDesignInfo> FieldsOfIteration(string iterationName)
        {
            if (string.IsNullOrEmpty(iterationName))
                throw new ArgumentNullException("iterationName", "Any information about an iteration must be given without name of this.");
            if (!PrivateAcces_AllIterations.ContainsKey(iterationName))
                throw new ArgumentOutOfRangeException("iterationName", "No iteration fund with this name.");
            IterationDesignInfo iteration = PrivateAcces_AllIterations[iterationName];
            return new System.Collections.ObjectModel.Collection<FieldDesignInfo>(iteration.Fields.ToList());
        }

        /// <summary>
        /// Build the list of fields for sorting of an iteration from its name.
        /// </summary>
        /// <param name="iterationName">Name of an iteration to build list of sort fields.</param>
        /// <returns>The list of sort fields of this iteration.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// The name of iteration doesn't given.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// No iteration with this name exists.
        /// </exception>
        public System.Collections.ObjectModel.Collection<string> SortFieldsOfIteration(string iterationName)
        {
            if (string.IsNullOrEmpty(iterationName))
                throw new ArgumentNullException("iterationName", "Any information about an iteration must be given without name of this.");
            if (!PrivateAcces_AllIterations.ContainsKey(iterationName))
                throw new ArgumentOutOfRangeException("iterationName", "No iteration fund with this name.");
            IterationDesignInfo iteration = PrivateAcces_AllIterations[iterationName];
            return new System.Collections.ObjectModel.Collection<string>(iteration.SortFields.ToList());
        }

        /// <summary>
        /// Build the list of childs of an iteration from its name.
        /// </summary>
        /// <param name="iterationName">Name of an iteration to build list of childs.</param>
        /// <returns>The list of childs of this iteration.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// The name of iteration doesn't given.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// No iteration with this name exists.
        /// </exception>
        public System.Collections.ObjectModel.Collection<IterationDesignInfo> ChildsOfIteration(string iterationName)
        {
            if (string.IsNullOrEmpty(iterationName))
                throw new ArgumentNullException("iterationName", "Any information about an iteration must be given without name of this.");
            if (!PrivateAcces_AllIterations.ContainsKey(iterationName))
                throw new ArgumentOutOfRangeException("iterationName", "No iteration fund with this name.");
            IterationDesignInfo iteration = PrivateAcces_AllIterations[iterationName];
            return new System.Collections.ObjectModel.Collection<IterationDesignInfo>(iteration.IterarationChilds.ToList());
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Initialize internaly elements for read the designer elements file, throws an exception if a 
        /// reader's creation fail.
        /// </summary>
        private void Initialization()
        {
            if (_designerElementsStream == null || !_designerElementsStream.CanRead)
                throw new IOException("The stream can be readed.");

            _internalReader = new IniReader(new StreamReader(_designerElementsStream, Encoding.Default));
            _internalReader.IgnoreComments = true;
        }

        /// <summary>
        /// Loads informations of fields from unique fields and build all iterations list.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        private void LoadDesignerElements()
        {
            if (_internalReader == null)
                throw new IOException("The internal's reader isn't initialized.");

            while (_internalReader.ReadState != IniReadState.EndOfFile && _internalReader.ReadState != IniReadState.Error)
            {
                if (_internalReader.ReadState != IniReadState.Interactive)
                {
                    _internalReader.Read();
                }
                else
                {
                    if (_internalReader.Type != IniType.Section)
                        _internalReader.MoveToNextSection();
                    if (_internalReader.Type == IniType.Section)
                    {
                        if (_internalReader.Name.Equals(UniqueFieldsSection, StringComparison.InvariantCultureIgnoreCase)
                            && _uniqueFields == null)
                        {
                            //For the momment, we initializar the uniques fields's list. Because LoadFields methods can send an exception
                            //if the list is null.
                            _uniqueFields = new Dictionary<string, FieldDesignInfo>();
                        }
                        if (_internalReader.Name.Equals(UniqueFieldsSection, StringComparison.InvariantCultureIgnoreCase)
                            && _uniqueFields.Count > 0)
                            throw new DesignerException("The list of UniqueFields has already been initialized.");
                        if (_internalReader.Name.Equals(UniqueFieldsSection, StringComparison.InvariantCultureIgnoreCase)
                            && _uniqueFields != null && _uniqueFields.Count == 0)
                            LoadFields(_uniqueFields);
                        else if (_internalReader.Name.Equals(IterationsSection, StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (_allIterations == null) //For the momment, we initializar the iterations's list.
                                _allIterations = new Dictionary<string, IterationDesignInfo>();
                            LoadIterations(_allIterations);
                        }
                        else if (_internalReader.Name[0] == PrefixeFieldIteration)
                        {
                            string iterationName = _internalReader.Name.Substring(1);
                            IterationDesignInfo iteration = null;
                            if (PrivateAcces_AllIterations.ContainsKey(iterationName))
                                iteration = PrivateAcces_AllIterations[iterationName];
                            else
                            {
                                iteration = new IterationDesignInfo();
                                PrivateAcces_AllIterations.Add(iterationName, iteration);
                            }
                            if (iteration != null)
                                LoadFields(iteration.PrivateAcces_Fields, FieldKinds.Iteration, iterationName);
                        }
                        else if (_internalReader.Name[0] == PrefixeSortFieldIteration)
                        {
                            string iterationName = _internalReader.Name.Substring(1);
                            IterationDesignInfo iteration = null;
                            if (PrivateAcces_AllIterations.ContainsKey(iterationName))
                                iteration = PrivateAcces_AllIterations[iterationName];
                            else
                            {
                                iteration = new IterationDesignInfo();
                                PrivateAcces_AllIterations.Add(iterationName, iteration);
                            }
                            if (iteration != null)
                            {
                                LoadSortFields(iteration.PrivateAcces_SortFields);
                                foreach (string fieldName in iteration.SortFields)
                                {
                                    if (iteration.PrivateAcces_Fields.ContainsKey(fieldName))
                                        iteration.PrivateAcces_Fields[fieldName].FieldKinds |= FieldKinds.Sort;
                                }
                            }
                        }
                        else if (_internalReader.Name[0] == PrefixeSubIteration)
                        {
                            string iterationName = _internalReader.Name.Substring(1);
                            IterationDesignInfo iteration = null;
                            if (PrivateAcces_AllIterations.ContainsKey(iterationName))
                                iteration = PrivateAcces_AllIterations[iterationName];
                            else
                            {
                                iteration = new IterationDesignInfo();
                                PrivateAcces_AllIterations.Add(iterationName, iteration);
                            }
                            if (iteration != null)
                                LoadIterations(iteration.PrivateAcces_IterarationChilds, false);
                        }
                        else
                            _internalReader.Read();
                    }
                }
            }
        }

        /// <summary>
        /// Load all unique fields from stream and add this to the list given.
        /// </summary>
        /// <param name="fields">List where add fields informations each reader's line indicates.</param>
        private void LoadFields(Dictionary<string, FieldDesignInfo> fields)
        {
            LoadFields(fields, FieldKinds.Unique); //The most accurates fields are in unique. Others news fields are recogniced because not talking about unique's fields.
        }

        /// <summary>
        /// Load all fields with a specific type from stream and add this to the list given.
        /// </summary>
        /// <param name="fields">List where add fields informations each reader's line indicates.</param>
        /// <param name="fieldKinds">A kind to set for all fields loaded (specific field's informations can overrule this if necessary).</param>
        private void LoadFields(Dictionary<string, FieldDesignInfo> fields, FieldKinds fieldKinds)
        {
            LoadFields(fields, fieldKinds, string.Empty);
        }

        /// <summary>
        /// Load all fields with a specific type from stream and add this to the list given.
        /// </summary>
        /// <param name="fields">List where add fields informations each reader's line indicates.</param>
        /// <param name="fieldKinds">A kind to set for all fields loaded (specific field's informations can overrule this if necessary).</param>
        /// <param name="iterationPath">An iteration's name to affect if the kind given is for an iteration.</param>
        private void LoadFields(Dictionary<string, FieldDesignInfo> fields, FieldKinds fieldKinds, string iterationPath)
        {
            if (fields == null)
                throw new ArgumentNullException("fields", "Any return mmust be do without list where adding fields.");
            while (_internalReader.Read())
            {
                if (_internalReader.ReadState != IniReadState.Interactive)
                    return;
                else if (_internalReader.Type == IniType.Section)
                    return;
                else if (_internalReader.Type == IniType.Key)
                {
                    if (string.IsNullOrEmpty(_internalReader.Name) || string.IsNullOrEmpty(_internalReader.Value))
                        return;
                    FieldDesignInfo field = FieldDesignInfo.Deserialize(string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}",
                        _internalReader.Name, SeparatorNameAndValueEntry, _internalReader.Value));
                    if (field != null)
                    {
                        if (fieldKinds != FieldKinds.None)
                        {
                            if (field.FieldKinds == FieldKinds.Unique || field.FieldKinds == FieldKinds.UniqueIteration || field.FieldKinds == FieldKinds.UniqueSort)
                                field.IterationName = string.Empty;
                            else if (fieldKinds == FieldKinds.Iteration && !string.IsNullOrEmpty(iterationPath))
                            {
                                field.FieldKinds = FieldKinds.Iteration;
                                field.IterationName = iterationPath;
                            }
                            else if (field.FieldKinds == FieldKinds.None)
                            {
                                field.FieldKinds = FieldKinds.Unique;
                                field.IterationName = string.Empty;
                            }
                        }
                        else
                        {
                            field.FieldKinds = FieldKinds.Unique;
                            field.IterationName = string.Empty;
                        }
                        fields.Add(_internalReader.Name, field);
                    }
                }
            }
        }

        /// <summary>
        /// Load all sort fields of an iteration from stream and add each of them to the list given.
        /// </summary>
        /// <param name="sortFields">List where add fields's names. each reader's line indicates.</param>
        private void LoadSortFields(List<string> sortFields)
        {
            if (sortFields == null)
                throw new ArgumentNullException("sortFields", "Any return mmust be do without list where adding fields.");
            while (_internalReader.Read())
            {
                if (_internalReader.ReadState != IniReadState.Interactive)
                    return;
                else if (_internalReader.Type == IniType.Section)
                    return;
                else if (_internalReader.Type == IniType.Key)
                {
                    if (string.IsNullOrEmpty(_internalReader.Name))
                        return;
                    sortFields.Add(_internalReader.Name);
                }
            }
        }

        /// <summary>
        /// Load all iterations from stream and add all of this to the list given.
        /// </summary>
        /// <param name="iterations">List where add iterations informations each reader's line indicates.</param>
        private void LoadIterations(Dictionary<string, IterationDesignInfo> iterations)
        {
            LoadIterations(iterations, true);
        }

        /// <summary>
        /// Load all iterations from stream and add all of this to the list given.
        /// </summary>
        /// <param name="iterarations">List where add iterations informations each reader's line indicates.</param>
        /// <param name="isGlobalList">Indicate if is list of all iterations or if is list of childs of an iteration. With the
        /// choose, the default informations of an iteration are red or not. Furthermore, with this information, the parent iteration
        /// is search into global list of iterations defined.</param>
        private void LoadIterations(Dictionary<string, IterationDesignInfo> iterarations, bool isGlobalList)
        {
            if (iterarations == null)
                throw new ArgumentNullException("iterarations", "Any return mmust be do without list where adding iterations.");
            while (_internalReader.Read())
            {
                if (_internalReader.ReadState != IniReadState.Interactive)
                    return;
                else if (_internalReader.Type == IniType.Section)
                    return;
                else if (_internalReader.Type == IniType.Key)
                {
                    if (string.IsNullOrEmpty(_internalReader.Name) || string.IsNullOrEmpty(_internalReader.Value))
                        return;
                    IterationDesignInfo iteration = null;

                    //If the list is the global list, we search informations in list of all iterations already localised for return this.
                    if (isGlobalList)
                    {
                        //We check if informations were already defined.
                        if (!PrivateAcces_AllIterations.ContainsKey(_internalReader.Name))
                            iteration = IterationDesignInfo.Deserialize(string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}",
                                _internalReader.Name, SeparatorNameAndValueEntry, _internalReader.Value));
                        else
                        {
                            //We compare informations loaded from file and those found into iteration's repository, defined previously.
                            iteration = PrivateAcces_AllIterations[_internalReader.Name];
                            if (iteration != null && !string.IsNullOrEmpty(iteration.Name) && !string.IsNullOrEmpty(iteration.Label))
                                iteration = null;
                            else
                            {
                                //Informations loaded from file will overrule informations from repository and this will be add (to ensure order of loading)
                                PrivateAcces_AllIterations.Remove(_internalReader.Name);
                                IterationDesignInfo delitedIteration = iteration;
                                iteration = IterationDesignInfo.Deserialize(string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}",
                                    _internalReader.Name, SeparatorNameAndValueEntry, _internalReader.Value));
                                //In this case, fields defined need be transfered, because if an iteration had a prefixe, this were list
                                //before the definition of all the list of all iteration.
                                if (delitedIteration != null && iteration != null)
                                {
                                    foreach (KeyValuePair<string, FieldDesignInfo> pair in delitedIteration.PrivateAcces_Fields)
                                        iteration.PrivateAcces_Fields.Add(pair.Key, pair.Value);
                                    foreach (string field in delitedIteration.PrivateAcces_SortFields)
                                        iteration.PrivateAcces_SortFields.Add(field);
                                    foreach (KeyValuePair<string, IterationDesignInfo> pair in delitedIteration.PrivateAcces_IterarationChilds)
                                        iteration.PrivateAcces_IterarationChilds.Add(pair.Key, pair.Value);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (PrivateAcces_AllIterations.ContainsKey(_internalReader.Name))
                            iteration = PrivateAcces_AllIterations[_internalReader.Name];
                        else
                        {
                            PrivateAcces_AllIterations.Remove(_internalReader.Name);
                            iteration = IterationDesignInfo.Deserialize(string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}",
                                _internalReader.Name, SeparatorNameAndValueEntry, _internalReader.Value));
                            if (iteration != null)
                                PrivateAcces_AllIterations.Add(_internalReader.Name, iteration);
                        }
                    }
                    if (iteration != null)
                        iterarations.Add(_internalReader.Name, iteration);
                }
            }
        }
        #endregion

        #region Dispose Methods
        /// <summary>
        /// Free managed resources used.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            _designerElementsStream = null;
            if (_internalReader != null)
                _internalReader.Dispose();
            _internalReader = null;
        }
        #endregion
    }
}
