using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lanlavik.Reporting.Data.NativeReport.Description {
    #region IfmVisualElement (component or layer)
    /// <summary>
    /// A positioned element whose page coordinates add up its visual ancestors' offsets.
    /// </summary>
    public class IfmVisualElement: IfmElement {
        #region Properties
        #region HighLevelProperties
        /// <summary>
        /// Abscisse de l'élément par rapport à son élément parent.
        /// </summary>
        public int Left { 
            get; 
            internal set; 
        }

        /// <summary>
        /// Ordonnée de l'élément par rapport à son élément parent.
        /// </summary>
        public int Top { 
            get; 
            internal set; 
        }

        /// <summary>
        /// Donne l'abscisse de l'élément à partir de l'origine de la page.
        /// </summary>
        public int GlobalLeft { 
            get {
                // Recurses up the chain of visual parents. Example: Left 10 under a parent at
                // GlobalLeft 100 gives 110. The recursion stops at the first non-visual or null
                // parent.
                return ((this.Parent is IfmVisualElement) ? (this.Parent as IfmVisualElement).GlobalLeft + Left : Left);
            }
        }

        /// <summary>
        /// Donne l'ordonnée de l'élément à partir de l'origine de la page.
        /// </summary>
        public int GlobalTop {
            get {
                return ((this.Parent is IfmVisualElement) ? (this.Parent as IfmVisualElement).GlobalTop + Top : Top);
            }
        }

        /// <summary>
        /// Donne la largeur de l'élément.
        /// </summary>
        public int Width { 
            get; 
            internal set; 
        }

        /// <summary>
        /// Donne la hauteur de l'élément.
        /// </summary>
        public int Height { 
            get; 
            internal set; 
        }

        /// <summary>
        /// Défini si l'élément contient des enfants.
        /// </summary>
        public bool IsContainer { 
            get; 
            internal set;
        }

        internal Dictionary<String, IfmVisualElement> _orderedElements;

        /// <summary>
        /// Collection des éléments enfants de l'élement parent ordonné par rapport à l'ordonnée et l'abscisse des enfants. 
        /// </summary>
        public ReadOnlyDictionary<String, IfmVisualElement> OrderedChildrenElements { 
            get {
                return ((null != _orderedElements) ? new ReadOnlyDictionary<String, IfmVisualElement>(_orderedElements) : null);
            } 
        }

        private string _elementValueName;
        public string ElementValueName {
            get {
                // A linked value element's name takes precedence over the stored name.
                return ((null != ElementValue) ? ElementValue.Name : _elementValueName);
            }
            internal set {
                _elementValueName = value;
            }
        }

        /// <summary>
        /// Donne la référence de l'élément valeur.
        /// </summary>
        public IfmElement ElementValue {
            get;
            internal set;
        }

        /// <summary>
        /// Défini si l'élément contient ine valeur fixe (la propriété text de l'élément est renseigné).
        /// </summary>
        public bool IsFixedValue {
            get;
            internal set;
        }
        #endregion HighLevelProperties

        #endregion Properties

        #region Constructor
        public IfmVisualElement()
            : base() {
            IniValues();
        }

        public IfmVisualElement(string name, string parentName)
            : base(name, parentName) {
            IniValues();
        } 
        #endregion Constructor

        #region Nethods
        private void IniValues() {
            // int.MinValue marks a position or size as unset. It is still added as-is by
            // GlobalLeft and GlobalTop, so check before using them.
            Left = int.MinValue;
            Top = int.MinValue;
            Width = int.MinValue;
            Height = int.MinValue;
            IsContainer = false;
            _orderedElements = new Dictionary<string, IfmVisualElement>();
            _elementValueName = string.Empty;
            ElementValue = null;
            IsFixedValue = false;
        }
        #endregion Nethods
    }
    #endregion IfmVisualElement (component or layer)
}
