#if CODE_ANALYSIS
using System.Diagnostics.CodeAnalysis; 
#endif
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Reporting.Designing.IO
{
    /// <summary>
    /// Represents all informations loaded for an iteration from a designer elements file.
    /// </summary>
    public class IterationDesignInfo
    {
        #region Private Fields
        private Dictionary<string, FieldDesignInfo> _fields;
        private List<string> _sortFields;
        private Dictionary<string, IterationDesignInfo> _iterarationChilds;
        #endregion

        #region Public Properties
        /// <summary>
        /// Name of an iteration.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Label (title) of an iteration.
        /// </summary>
        public string Label { get; internal set; }

        /// <summary>
        /// Former name of an iteration entry when the displayed name for this changed.
        /// </summary>
        public string Alias { get; internal set; }

        /// <summary>
        /// Said if the iteration is the master iteration to use to build links between differents iterations.
        /// </summary>
        public bool IsMaster { get; internal set; }

        /// <summary>
        /// [PrivateAcces] Dictionary to get iteration's fields permiting modifings if necessary (internal use).
        /// </summary>
        /// <remarks>
        /// Private acces are used for permiting build list of fields non-empty but empty if no field are found.
        /// </remarks>
        internal Dictionary<string, FieldDesignInfo> PrivateAcces_Fields
        {
            get
            {
                //To permit recursive building list while necessary.
                if (_fields == null)
                    _fields = new Dictionary<string, FieldDesignInfo>();
                return _fields;
            }
        }

        /// <summary>
        /// The list of all fields's names defined for an iteration. Fields defines for an iteration are only fields
        /// with prefixe, the unique fields aren't defined in.
        /// </summary>
        public IEnumerable<FieldDesignInfo> Fields
        {
            get
            {
                //To permit recursive building list while necessary.
                if (_fields == null)
                    _fields = new Dictionary<string, FieldDesignInfo>();
                return _fields.Values;
            }
        }

        /// <summary>
        /// [PrivateAcces] List to get iteration's sorts fields permiting modifings if necessary (internal use).
        /// </summary>
        /// <remarks>
        /// Private acces are used for permiting build list of sort fields non-empty but empty if no sort field are found.
        /// </remarks>
        internal List<string> PrivateAcces_SortFields
        {
            get
            {
                //To permit recursive building list while necessary.
                if (_sortFields == null)
                    _sortFields = new List<string>();
                return _sortFields;
            }
        }

        /// <summary>
        /// The list of all fields's names defined as sort field for an iteration.
        /// </summary>
        public IEnumerable<string> SortFields
        {
            get
            {
                //To permit recursive building list while necessary.
                if (_sortFields == null)
                    _sortFields = new List<string>();
                return _sortFields;
            }
        }

        /// <summary>
        /// [PrivateAcces] Dictionary to get iteration's childs permiting modifings if necessary (internal use).
        /// </summary>
        /// <remarks>
        /// Private acces are used for permiting build list of iteration childs non-empty but empty if no childs are found.
        /// </remarks>
        internal Dictionary<string, IterationDesignInfo> PrivateAcces_IterarationChilds
        {
            get
            {
                //To permit recursive building list before it.
                if (_iterarationChilds == null)
                    _iterarationChilds = new Dictionary<string, IterationDesignInfo>();
                return _iterarationChilds;
            }
        }

        /// <summary>
        /// The list of all childs of an iteration, iteration child are given with the name of link with this.
        /// </summary>
        public System.Collections.ObjectModel.Collection<IterationDesignInfo> IterarationChilds
        {
            get
            {
                //To permit recursive building list while necessary.
                if (_iterarationChilds == null)
                    _iterarationChilds = new Dictionary<string, IterationDesignInfo>();
                return new System.Collections.ObjectModel.Collection<IterationDesignInfo>(_iterarationChilds.Values.ToList());
            }
        }
        #endregion

        #region Constructeurs
        /// <summary>
        /// Initialize an instance with a default values, this instance is for an iteration.
        /// </summary>
        public IterationDesignInfo()
        {
            Name = string.Empty;
            Label = string.Empty;
            Alias = string.Empty;
            IsMaster = false;
        }
        #endregion

        #region Statics methods
        /// <summary>
        /// Loads informations of an iteration off a definition given to create an instance.
        /// </summary>
        /// <remarks>
        /// The definition cann't be empty else an exception is throw because any informations can't be retreived. 
        /// Also the definition should contain minix 3 informations to be interpretable.
        /// </remarks>
        /// <param name="definition">Informations about an entry to use to retreive linking to an iteration</param>
        /// <returns>The internal instance of a new iteration information container.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        public static IterationDesignInfo Deserialize(string definition)
        {
            if (string.IsNullOrEmpty(definition))
                throw new ArgumentNullException("definition", "A definition must be given for create an information's field.");
            string[] args = definition.Split(new char[] { DesignerElementsReader.SeparatorNameAndValueEntry, DesignerElementsReader.SeparatorValuesOfEntry });
            if (args.Length < 3)
                throw new ArgumentException("A definition must contain 3 informations for create an information's iteration.", "definition");

            IterationDesignInfo iteration = new IterationDesignInfo();
            iteration.Name = args[0];
            iteration.Label = args[1];
            iteration.IsMaster = args[2].Equals(DesignerElementsReader.ValueTrue, StringComparison.InvariantCultureIgnoreCase);
            return iteration;

        }

        /// <summary>
        /// Loads informations of an iteration off a definition given to create an instance.
        /// This iteration will be a child.
        /// </summary>
        /// <remarks>
        /// The definition cann't be empty else an exception is throw because any informations can't be retreived. 
        /// Also the definition should contain minix 3 informations to be interpretable.
        /// </remarks>
        /// <param name="definition">Informations about an entry to use to retreive linking to an iteration</param>
        /// <returns>The internal instance of a new iteration information container.</returns>
        public static IterationDesignInfo DeserializeChild(string definition)
        {
            if (string.IsNullOrEmpty(definition))
                throw new ArgumentNullException("definition", "A definition must be given for create an information's field.");
            string[] args = definition.Split(new char[] { DesignerElementsReader.SeparatorNameAndValueEntry, DesignerElementsReader.SeparatorValuesOfEntry });
            if (args.Length < 3)
                throw new ArgumentException("A definition must contain 3 informations for create an information's iteration.", "definition");

            IterationDesignInfo iteration = new IterationDesignInfo();
            iteration.Name = args[0];
            iteration.Alias = args[1];
            iteration.Label = args[2];
            iteration.IsMaster = false;
            return iteration;

        }
        #endregion
    }
}
