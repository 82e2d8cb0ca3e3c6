/*
 * Builds an in-memory tree of report elements from a native report file or stream, reading
 * components lazily through a NativeReportReader. Enumerating AllElements drives the work: a
 * filter handler is hooked to the reader before the first read, each component read is turned into
 * an element by CreateItemOfReportDescription, and that element is attached to a parent found by
 * searching outward from the last container. Visual elements hang under the first visual element
 * read, while non-visual elements are kept by name. Only when the reader is exhausted are field
 * elements linked to their data elements and every container's children sorted by Top, then Left.
 * RootVisualElement and OtherElements force a full read whenever the tree is missing or
 * unfinished.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Lanlavik.Reporting.Data.NativeReport.Description
{
    /// <summary>
    /// Native Report Description Loader.
    /// </summary>
    public class NativeReportDescriptionLoader : DisposableBase
    {
        #region Constants

        /// <summary>
        /// Names of the position and size properties looked up on each component;
        /// CreateNewVisualElement reads Left and Top from these and Width and Height from the
        /// PROPNAME_VELT pair, which hold the same strings.
        /// </summary>
        internal static readonly string PROPNAME_ELT_LEFT = "Left";
        internal static readonly string PROPNAME_ELT_TOP = "Top";
        internal static readonly string PROPNAME_ELT_WIDTH = "Width";
        internal static readonly string PROPNAME_ELT_HEIGHT = "Height";

        internal static readonly string PROPNAME_VELT_WIDTH = "Width";
        internal static readonly string PROPNAME_VELT_HEIGHT = "Height";

        /// <summary>
        /// DataType picks the field type, and FixedText or Picture.Data tells whether a field shows
        /// a fixed value; CustomField names the data element that an unfixed field is linked to in
        /// LinkFields.
        /// </summary>
        internal static readonly string PROPNAME_FIELD_TYPE = "DataType";
        internal static readonly string PROPNAME_VFIELD_FIXEDVALUE = "FixedText";
        internal static readonly string PROPNAME_VFIELD_FIXEDIMG = "Picture.Data";
        internal static readonly string PROPNAME_VFIELD_CFIELD = "CustomField";

        /// <summary>
        /// IterationName and ApplicationName are copied to ApplicationName on iteration containers
        /// and on data elements respectively; the remaining iteration names are not read in this
        /// class.
        /// </summary>
        internal static readonly string PROPNAME_ITERATION_APPNAME = "IterationName";
        internal static readonly string PROPNAME_ITERATION_FIXED = "Fixed";
        internal static readonly string PROPNAME_ITERATION_OCCSIZE = "OccurrenceSize";
        internal static readonly string PROPNAME_ITERATION_VERTICAL = "Vertical";
        internal static readonly string PROPNAME_CFIELD_APPNAME = "ApplicationName";

        #endregion

        #region Private Fields

        /// <summary>
        /// Stays null when the parameterless constructor is used, in which case every enumeration
        /// yields nothing and RootVisualElement returns null.
        /// </summary>
        private NativeReportReader _reader;
        /// <summary>
        /// Set only for streams this loader opened itself (the path constructor), so a stream
        /// passed in by the caller is never disposed here.
        /// </summary>
        private Stream _reportStreamToDispose = null;


        /// <summary>
        /// The first visual element read becomes the root; every later parent search that finds
        /// nothing locally falls back to a search from here.
        /// </summary>
        private IfmVisualElement _rootVisualElement;
        /// <summary>
        /// Non-visual elements not treated as data elements, keyed by name; a second element with
        /// the same name makes Add throw.
        /// </summary>
        private Dictionary<string, IfmElement> _otherElements;

        /// <summary>
        /// Most recent container touched while reading, used as the starting point of the parent
        /// search for the next component, since components are read in nesting order.
        /// </summary>
        private IfmVisualElement _lastContainer;
        /// <summary>
        /// Data elements keyed by name; LinkFields looks up visual fields' ElementValueName here
        /// with the default, case-sensitive comparer.
        /// </summary>
        private Dictionary<string, IfmElement> _dataFields;
        /// <summary>
        /// Visual field elements keyed by name, filled while reading and walked once by LinkFields
        /// after the last component.
        /// </summary>
        private Dictionary<string, IfmVisualElement> _visualFields;

        #endregion

        #region Ctor

        /// <summary>
        /// Native Report Description Loader
        /// </summary>
        public NativeReportDescriptionLoader()
        {
            // Sets up empty collections before either overloaded constructor opens the report.
            Initialize();
        }

        /// <summary> 
        /// Initializes a new instance of the <see cref="NativeReportDescriptionLoader" /> class.
        /// </summary>
        /// <param name="streamNatif">Native report file as stream.</param>
        public NativeReportDescriptionLoader(Stream streamNatif) : this()
        {
            // leaveOpen is true, so the caller keeps ownership of the stream and must dispose it.
            InitializeReport(streamNatif, true);
        }

        /// <summary> 
        /// Initializes a new instance of the <see cref="NativeReportDescriptionLoader" /> class.
        /// </summary>
        /// <param name="path">Native report file path.</param>
        public NativeReportDescriptionLoader(string path) : this()
        {
            // The path overload opens its own FileStream and hands ownership to this loader.
            InitializeReport(path);
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Disposes managed resources
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Only the stream opened from a path is disposed here; clearing the field afterwards
            // keeps a second dispose from touching it again.
            if (this._reportStreamToDispose != null)
                this._reportStreamToDispose.Dispose();
            this._reportStreamToDispose = null;

            // The reader reference is dropped, so later calls to AllElements yield nothing.
            this._reader = null;

            base.DisposeManagedResources();
        }

        /// <summary>Disposes unmanaged resources.</summary>
        protected override void DisposeUnmanagedResources()
        {
            base.DisposeUnmanagedResources();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Allow to define a Component read or not from native report file for keep it in the description.
        /// </summary>
        public event EventHandler<NativeReportComponentFilterEventArgs> NativeComponentFilter;

        /// <summary>
        /// Report description as root component.
        /// </summary>
        public IfmElement RootVisualElement
        {
            // A full read runs when nothing has been read yet or the reader still has components
            // left, so a partly enumerated AllElements is finished before the root is returned.
            get
            {
                if (this._rootVisualElement == null || (this._reader != null && this._reader.HasNextComponent))
                    this.ReadAllElements();
                return (this._rootVisualElement);
            }
        }

        /// <summary>
        /// Report description as non visual elements.
        /// </summary>
        public ReadOnlyDictionary<string, IfmElement> OtherElements
        {
            // Same trigger as RootVisualElement; the ReadOnlyDictionary wraps the live dictionary
            // rather than copying it, so later reads show through.
            get
            {
                if (this._rootVisualElement == null || (this._reader != null && this._reader.HasNextComponent))
                    this.ReadAllElements();
                return (new ReadOnlyDictionary<string, IfmElement>(this._otherElements));
            }
        }

        /// <summary>
        /// Report description as sequential elements : from <see cref="RootVisualElement"/> at first, then <see cref="OtherElements"/>.
        /// </summary>
        public IEnumerable<IfmElement> AllElements
        {
            // Lazy iterator: components are read only as the caller advances, and the tree is
            // completed only if the caller enumerates to the end.
            get
            {
                if (this._reader != null)
                {
                    // The filter is attached only while no root exists yet, that is on the first
                    // enumeration; a NativeComponentFilter subscribed after that point is never
                    // hooked to the reader.
                    if (this._rootVisualElement == null)
                    {
                        if (this.NativeComponentFilter != null)
                            this._reader.Filter += this.NativeComponentFilter;
                        else
                            this._reader.Filter += this.DefaultComponentFilter;
                    }
                    // Each successful read leaves the reader positioned on one component, which
                    // CreateItemOfReportDescription then reads through _reader.Component.
                    while (this._reader.ReadNextComponent())
                    {
                        IfmElement ifmResult = this.CreateItemOfReportDescription();
                        // Components without a name come back as null and are skipped without
                        // being yielded.
                        if (ifmResult == null)
                            continue;
                        if (ifmResult is IfmVisualElement)
                        {
                            IfmVisualElement ifmVisualElement = (ifmResult as IfmVisualElement);
                            if (ifmVisualElement != null)
                            {
                                // A visual element with no Left or Top read from the file gets 0
                                // for it, and this happens before ordering compares them.
                                if (ifmVisualElement.Left == Int32.MinValue)
                                    ifmVisualElement.Left = 0;
                                if (ifmVisualElement.Top == Int32.MinValue)
                                    ifmVisualElement.Top = 0;
                                // The root is assigned only after CreateItemOfReportDescription
                                // returns, so while the first element is being built, parent
                                // searches still see a null root.
                                if (this._rootVisualElement == null)
                                    this._rootVisualElement = ifmVisualElement;
                            }
                        }
                        else
                        {
                            // Data elements land here as well as in _dataFields, since only visual
                            // elements are excluded.
                            this._otherElements.Add(ifmResult.Name, ifmResult);
                        }
                        yield return (ifmResult);
                    }
                    // Runs once the reader is exhausted; enumerating again afterwards reads
                    // nothing but reruns linking and ordering.
                    if (!this._reader.HasNextComponent)
                        this.CompleteReportDescription();
                }
            }
        }

        #endregion

        /// <summary>
        /// Force le loader à lire est interprêter le document en entier.
        /// </summary>
        private void ReadAllElements()
        {
            // Read and parse all elements
            foreach (var ifmResult in this.AllElements)
            {

            }
        }

        /// <summary>
        /// Initializes the report descriptor for loading informations of native report.
        /// </summary>
        /// <param name="pathNatif">file from file</param>
        private void InitializeReport(string pathNatif)
        {
            // Null and empty paths are both reported as ArgumentNullException.
            if (string.IsNullOrEmpty(pathNatif))
                throw new ArgumentNullException("pathNatif");
            if (File.Exists(pathNatif))
            {
                // Opened read-only, and passed with leaveOpen false so the loader disposes it.
                FileStream fileNatif = new FileStream(pathNatif, FileMode.Open, FileAccess.Read);
                this.InitializeReport(fileNatif, false);
            }
            else
                throw new ArgumentException("No description without valid file.", "pathNatif");
        }

        /// <summary>
        /// Initializes the report descriptor for loading informations of natif report.
        /// </summary>
        /// <param name="streamNatif">stream with natif report document</param>
        /// <param name="leaveOpen">stream will be disposed with object or not</param>
        private void InitializeReport(Stream streamNatif, bool leaveOpen)
        {
            // Reading Length requires a stream that supports seeking; an empty stream is rejected
            // before a reader is created.
            if (streamNatif == null)
                throw new ArgumentNullException("streamNatif");
            if (streamNatif.Length <= 0)
                throw new ArgumentException("No description without valid stream.", "streamNatif");
            if (!leaveOpen)
                this._reportStreamToDispose = streamNatif;
            // Only the reader is created here; nothing is read until AllElements is enumerated.
            this._reader = new NativeReportReader(streamNatif);
        }

        /// <summary>
        /// Default component filter. If not specified.
        /// </summary>
        private void DefaultComponentFilter(object sender, NativeReportComponentFilterEventArgs e)
        {
            // Used when no NativeComponentFilter handler is subscribed: it accepts every component
            // whose type string maps to a known ComponentIfmType and clears any exclusions left on
            // the event args.
            Boolean readComponent = false;
            e.ClearPropertiesNameToExclude();
            e.ClearPropertiesValueTypeToExclude();

            ComponentIfmType type = NativeReportComponent.GetComponentType(e.ComponentTypeAsString);
            readComponent = (type != ComponentIfmType.Unknown);
            if (readComponent && type == ComponentIfmType.Image)
            {
                // For image components, the fixed picture data property is placed on the exclusion
                // list.
                e.AddPropertyNameToExclude(PROPNAME_VFIELD_FIXEDIMG);
            }
            e.CanRead = readComponent;
        }

        /// <summary>
        /// Complete report description.
        /// </summary>
        private void CompleteReportDescription()
        {
            // Linking comes before ordering, but neither depends on the other; both require that
            // every component has already been read.
            LinkFields();
            OrderingVisualElement(this._rootVisualElement);
        }

        /// <summary>
        /// Link visual element with field element.
        /// </summary>
        private void LinkFields()
        {
            // Fixed-value fields and fields without a CustomField name are left untouched; every
            // other field gets its data element, or null when no data element has that exact name.
            IfmVisualElement visualElement;
            foreach (KeyValuePair<string, IfmVisualElement> pairVisual in this._visualFields)
            {
                visualElement = pairVisual.Value;
                if (!visualElement.IsFixedValue && !string.IsNullOrEmpty(visualElement.ElementValueName))
                {
                    if (this._dataFields.ContainsKey(visualElement.ElementValueName))
                        visualElement.ElementValue = this._dataFields[visualElement.ElementValueName];
                    else
                        visualElement.ElementValue = null;
                }
            }
        }

        /// <summary>
        /// Sorting the reading order for ifmVisualElement container an its descendant.
        /// </summary>
        /// <param name="ifmVisualElement">ifm element</param>
        private void OrderingVisualElement(IfmVisualElement ifmVisualElement)
        {
            // Post-order: each child is reordered first, then the parent's list is rebuilt by
            // inserting children one by one in sorted position, giving an insertion sort that
            // costs n squared per container.
            if (ifmVisualElement == null)
                return;
            Dictionary<string, IfmVisualElement> newOrderedElements = new Dictionary<string, IfmVisualElement>();
            IfmVisualElement visualElement;
            foreach (KeyValuePair<string, IfmVisualElement> pair in ifmVisualElement.OrderedChildrenElements)
            {
                visualElement = pair.Value;
                this.OrderingVisualElement(visualElement);
                newOrderedElements = NativeReportDescriptionLoader.InsertOrderedElement(newOrderedElements, visualElement);
            }
            // The freshly built dictionary replaces the container's list; its enumeration order is
            // the reading order.
            ifmVisualElement._orderedElements = newOrderedElements;
        }

        /// <summary>
        /// Returns a new dictionary holding the existing entries in their order, plus
        /// newVisualEltItem placed before the first entry that lies lower (smaller Top wins) or on
        /// the same row further right (smaller Left wins). Example: A(Top 100, Left 0) and B(Top
        /// 200, Left 0) with new C(Top 100, Left 50): against A, Top is equal and 50 is not less
        /// than 0, so A is kept first; against B, 100 &lt; 200, so C goes in before B, giving A, C,
        /// B. An item equal to an existing one in both Top and Left goes after it.
        /// </summary>
        private static Dictionary<string, IfmVisualElement> InsertOrderedElement(Dictionary<string, IfmVisualElement> newOrderedElements, IfmVisualElement newVisualEltItem)
        {
            if (newOrderedElements == null)
                return (null);
            // With an empty dictionary the item is added in place and the same instance is
            // returned.
            if (newOrderedElements.Count == 0)
            {
                newOrderedElements.Add(newVisualEltItem.Name, newVisualEltItem);
                return (newOrderedElements);
            }
            Dictionary<string, IfmVisualElement> tempElements = new Dictionary<string, IfmVisualElement>();
            bool inserted = false;
            IfmVisualElement elementInLoop;
            foreach (KeyValuePair<string, IfmVisualElement> pair in newOrderedElements)
            {
                elementInLoop = pair.Value;
                // Once the new item is placed, the remaining entries are copied across in their
                // existing order.
                if (inserted)
                    tempElements.Add(elementInLoop.Name, elementInLoop);
                else
                {
                    if (newVisualEltItem.Top < elementInLoop.Top)
                    {
                        tempElements.Add(newVisualEltItem.Name, newVisualEltItem);
                        inserted = true;
                        tempElements.Add(elementInLoop.Name, elementInLoop);
                    }
                    else if (newVisualEltItem.Top > elementInLoop.Top)
                    {
                        tempElements.Add(elementInLoop.Name, elementInLoop);
                    }
                    else
                    {
                        if (newVisualEltItem.Left < elementInLoop.Left)
                        {
                            tempElements.Add(newVisualEltItem.Name, newVisualEltItem);
                            inserted = true;
                            tempElements.Add(elementInLoop.Name, elementInLoop);
                        }
                        else
                        {
                            tempElements.Add(elementInLoop.Name, elementInLoop);
                        }
                    }
                }
            }

            // The item is lower or further right than everything present, so it is appended last.
            if (!inserted)
            {
                tempElements.Add(newVisualEltItem.Name, newVisualEltItem);
                inserted = true;
            }
            return (tempElements);
        }

        /// <summary>
        /// Create component from native report.
        /// </summary>
        /// <returns></returns>
        private IfmElement CreateItemOfReportDescription()
        {
            // Builds the element for the component the reader is positioned on, registers it in
            // the field dictionaries, finds its parent, and copies the component's properties onto
            // it.
            IfmElement ifmResult = null;
            String eltName = this._reader.Component.Name;
            String parentName = this._reader.ParentComponentName;
            // An unnamed component yields null, and AllElements skips it.
            if (string.IsNullOrEmpty(eltName))
                return(null);
            IfmVisualElement newVisualElement = null;
            bool isContainer = false;
            ComponentIfmType eltType = this._reader.Component.Type;
            switch (eltType)
            {
                // Container types: visual elements that later components can name as their parent;
                // only iterations also take an ApplicationName, and ToString turns the value into
                // text.
                case ComponentIfmType.Form:
                case ComponentIfmType.Structure:
                case ComponentIfmType.Condition:
                case ComponentIfmType.Iteration:
                case ComponentIfmType.Group:
                case ComponentIfmType.Graphic:
                case ComponentIfmType.InternalGraphic:
                case ComponentIfmType.WPBody:
                    newVisualElement = this.CreateNewVisualElement(eltName, parentName);
                    ifmResult = newVisualElement;
                    if (eltType == ComponentIfmType.Iteration)
                        ifmResult.ApplicationName = this._reader.GetPropertyValue(PROPNAME_ITERATION_APPNAME, string.Empty).ToString();
                    isContainer = true;
                    break;
                // Visual leaves with position and size, but never used as a parent.
                case ComponentIfmType.PageJump:
                case ComponentIfmType.Shape:
                case ComponentIfmType.Line:
                case ComponentIfmType.ConditionShape:
                    newVisualElement = this.CreateNewVisualElement(eltName, parentName);
                    ifmResult = newVisualElement;
                    break;
                // Visual fields are also registered by name so LinkFields can attach their data
                // elements; a duplicate name makes Add throw.
                case ComponentIfmType.Field:
                case ComponentIfmType.FieldArray:
                case ComponentIfmType.FieldDetail:
                case ComponentIfmType.CheckBox:
                case ComponentIfmType.ListBox:
                case ComponentIfmType.Image:
                case ComponentIfmType.CodeBarre:
                    newVisualElement = this.CreateNewVisualElement(eltName, parentName);
                    ifmResult = newVisualElement;
                    this._visualFields.Add(eltName, newVisualElement);
                    break;
                // Data elements are not visual; ApplicationName is set through an as-cast, so a
                // value that is not a string becomes null.
                case ComponentIfmType.DataUnique:
                case ComponentIfmType.DataDetail:
                case ComponentIfmType.DataArray:
                case ComponentIfmType.DataIterate:
                case ComponentIfmType.DataCalcul:
                case ComponentIfmType.DataTotal:
                case ComponentIfmType.DataText:
                    ifmResult = new IfmElement(eltName, parentName);
                    ifmResult.ApplicationName = this._reader.GetPropertyValue(PROPNAME_CFIELD_APPNAME, string.Empty) as String;
                    this._dataFields.Add(eltName, ifmResult);
                    break;
                default:
                    // Any other type becomes a plain element and, being non-visual, ends up in
                    // _otherElements.
                    ifmResult = new IfmElement(eltName, parentName);
                    break;
            }
            ifmResult.ElementType = eltType;
            // The search begins at the last container and widens outward; see GetKnownParent.
            ifmResult.Parent = GetKnownParent(this._lastContainer, parentName);
            if (ifmResult.Parent != null && ifmResult.Parent is IfmVisualElement)
            {
                // Moving _lastContainer to the found parent keeps the search start close to where
                // the next sibling will be declared.
                this._lastContainer = ifmResult.Parent as IfmVisualElement;
                if (newVisualElement != null)
                    this._lastContainer._orderedElements.Add(eltName, newVisualElement);
            }

            if (newVisualElement != null)
            {
                newVisualElement.IsContainer = isContainer;
                // A new container becomes the search start, so components declared right after it
                // are found as its children.
                if (newVisualElement.IsContainer)
                    this._lastContainer = newVisualElement;

                switch (eltType)
                {
                    case ComponentIfmType.Field:
                    case ComponentIfmType.FieldArray:
                    case ComponentIfmType.FieldDetail:
                    case ComponentIfmType.CheckBox:
                    case ComponentIfmType.ListBox:
                    case ComponentIfmType.Image:
                    case ComponentIfmType.CodeBarre:
                        var natifValueType = this._reader.GetPropertyValue(PROPNAME_FIELD_TYPE, null) as string;
                        if (natifValueType != null)
                            ifmResult.FieldTypeValue = NativeReportComponent.GetFieldType(natifValueType);
                        // Only Alpha and Image field types can be fixed: Alpha when FixedText is
                        // present, Image when Picture.Data is present; all other types are always
                        // data-bound.
                        if (ifmResult.FieldTypeValue == NatifFieldType.Alpha)
                        {
                            var fixedValue = this._reader.GetPropertyValue(PROPNAME_VFIELD_FIXEDVALUE, null);
                            newVisualElement.IsFixedValue = (fixedValue != null);
                        }
                        else if (ifmResult.FieldTypeValue == NatifFieldType.Image)
                        {
                            var fixedImageValue = this._reader.GetPropertyValue(PROPNAME_VFIELD_FIXEDIMG, null);
                            newVisualElement.IsFixedValue = (fixedImageValue != null);
                        }
                        else
                        {
                            newVisualElement.IsFixedValue = false;
                        }

                        if (!newVisualElement.IsFixedValue)
                        {
                            // ElementValue is cleared until LinkFields resolves ElementValueName
                            // against _dataFields once the last component has been read.
                            newVisualElement.ElementValueName = this._reader.GetPropertyValue(PROPNAME_VFIELD_CFIELD, string.Empty) as String;
                            newVisualElement.ElementValue = null;
                        }
                        break;

                }
            }

            if (ifmResult != null)
                ifmResult._properties = new Dictionary<string, ComponentValue>(this._reader.ComponentValueProperties);
            return (ifmResult);
        }

        /// <summary>
        /// Create a new visual element (component).
        /// </summary>
        /// <param name="name">name of component</param>
        /// <param name="parentName">parent name of component</param>
        /// <returns>new visual element</returns>
        private IfmVisualElement CreateNewVisualElement(String name, String parentName)
        {
            // A missing property yields Int32.MinValue; AllElements later turns a missing Left or
            // Top into 0, but Width and Height stay at Int32.MinValue. Each cast is an unboxing
            // cast, so the stored value must be a boxed Int32.
            return (new IfmVisualElement(name, parentName)
            {
                Left = (Int32)this._reader.GetPropertyValue(PROPNAME_ELT_LEFT, Int32.MinValue),
                Top = (Int32)this._reader.GetPropertyValue(PROPNAME_ELT_TOP, Int32.MinValue),
                Width = (Int32)this._reader.GetPropertyValue(PROPNAME_VELT_WIDTH, Int32.MinValue),
                Height = (Int32)this._reader.GetPropertyValue(PROPNAME_VELT_HEIGHT, Int32.MinValue)
            });
        }

        /// <summary>
        /// Retrieve ancestor component.
        /// </summary>
        /// <param name="startElement">Start element to looking for component.</param>
        /// <param name="componentName">Component name.</param>
        /// <returns>search component. null if it's not found.</returns>
        private IfmElement GetKnownParent(IfmElement startElement, string componentName)
        {
            // Searches startElement's subtree; if that fails and startElement is a container with
            // a parent, it retries from that parent, otherwise it searches the whole tree from the
            // root. Example: last container Iteration1 inside Form, and a component whose parent
            // is Form: the subtree of Iteration1 has no Form, so the search moves to its parent
            // Form, whose own name matches.
            if (string.IsNullOrEmpty(componentName))
                return null;
            IfmElement searchComponent = this.FindComponent(startElement, componentName);
            if (searchComponent == null)
            {
                IfmVisualElement startEltVisual = startElement as IfmVisualElement;
                if (startEltVisual == null || !startEltVisual.IsContainer || startEltVisual.Parent == null)
                    searchComponent = this.FindComponent(this._rootVisualElement, componentName);
                else
                    searchComponent = this.GetKnownParent(startEltVisual.Parent, componentName);
            }
            return (searchComponent);
        }

        /// <summary>
        /// Look for component in children of visual element.
        /// </summary>
        /// <param name="startElement">Start element to looking for component.</param>
        /// <param name="componentName">Component name.</param>
        /// <returns>search component. null if it's not found.</returns>
        private IfmElement FindComponent(IfmElement startElement, string componentName)
        {
            // Depth-first search that returns the first match: startElement itself by
            // case-insensitive name, then a direct child by dictionary key, then each child's
            // subtree in order.
            if (string.IsNullOrEmpty(componentName))
                return null;
            // A null start falls back to the root; this needs the root to exist, because the Name
            // check below dereferences it.
            if (startElement == null)
                startElement = this._rootVisualElement;

            if (startElement.Name.Equals(componentName, StringComparison.InvariantCultureIgnoreCase))
                return startElement;

            IfmVisualElement startVisualElement = startElement as IfmVisualElement;
            // Non-visual elements and non-container visual elements have no children to search.
            if (startVisualElement == null || !startVisualElement.IsContainer)
                return null;

            IfmElement result = null;
            // This key lookup uses the dictionary's own comparer, whereas the deep search below
            // also matches names that differ only in case.
            if (startVisualElement.OrderedChildrenElements.ContainsKey(componentName))
                result = startVisualElement.OrderedChildrenElements[componentName];

            if (result == null)
            {
                // Deep search
                foreach (KeyValuePair<string, IfmVisualElement> pair in startVisualElement.OrderedChildrenElements)
                {
                    result = this.FindComponent(pair.Value, componentName);
                    if (result != null)
                        break;
                }
            }
            return (result);
        }

        /// <summary>
        /// Loader initialization.
        /// </summary>
        private void Initialize()
        {
            // Called first by every constructor, so each loader starts with empty dictionaries, no
            // root and no filter subscribers.
            this._reader = null;
            this._rootVisualElement = null;
            this._otherElements = new Dictionary<string, IfmElement>();
            this._lastContainer = null;
            this._dataFields = new Dictionary<string, IfmElement>();
            this._visualFields = new Dictionary<string, IfmVisualElement>();
            this.NativeComponentFilter = null;

            if (this._reportStreamToDispose != null)
                this._reportStreamToDispose.Dispose();
            this._reportStreamToDispose = null;
        }
    }
}
