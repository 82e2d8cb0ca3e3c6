using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lanlavik.Reporting.Data.NativeReport.Description {
    #region IfmElement
    /// <summary>
    /// A named layout element with an optional parent and a property dictionary exposed as
    /// read-only.
    /// </summary>
    public class IfmElement {
        #region Properties
        #region HighLevelProperties
        /// <summary>
        /// Le nom de l'élément. 
        /// </summary>
        public string Name {
            get; 
            internal set; 
        }

        /// <summary>
        /// Le nom de l'application (renseigner seulement les éléments utilisateurs de l'application).
        /// </summary>
        public string ApplicationName { 
            get; 
            internal set; 
        }

        /// <summary>
        /// La référence de l'élément parent. 
        /// </summary>
        public IfmElement Parent { 
            get; 
            internal set; 
        }

        /// <summary>
        /// Le nom de l'élément parent (le nom de l'élément Parent.Name ou ParentName).
        /// </summary>
        public string ParentName {
            get {                
                // A parent reference wins over a stored name. The name set by the constructor is
                // used only while Parent is null.
                return ((null != Parent) ? Parent.Name : _parentName);
            }
            internal set {
                _parentName = value;
            } 
        }
        private string _parentName;

        /// <summary>
        /// Le type objet de l'élément.
        /// </summary>
        public ComponentIfmType ElementType { 
            get; 
            internal set; 
        }

        /// <summary>
        /// Le type objet de l'élément.
        /// </summary>
        public NatifFieldType FieldTypeValue {
            get;
            internal set;
        }

        internal Dictionary<string, ComponentValue> _properties;

        /// <summary>
        /// Liste des propriétés de l'élément.
        /// </summary>
        public ReadOnlyDictionary<string, ComponentValue> Properties { 
            get {
                // Each read builds a new read-only wrapper over the live dictionary, so later
                // changes are still visible through it.
                return new ReadOnlyDictionary<String, ComponentValue>(_properties); 
            } 
        }
        #endregion HighLevelProperties

        #endregion Properties

        #region Constructor
        public IfmElement() {
            this.Name = string.Empty;
            this.ApplicationName = string.Empty;
            this.Parent = null;
            this._parentName = string.Empty;
            this.ElementType = ComponentIfmType.Unknown;
            this.FieldTypeValue = NatifFieldType.None;
            this._properties = new Dictionary<string, ComponentValue>();
        }

        public IfmElement(string name, string parentName)
            : this() {
            this.Name = name;
            this.ParentName = parentName;
        }
        #endregion Constructor

        #region Method
        /// <summary>
        /// Obtient la valeur de la propriété saisie en paramètre ou retourne la valeur par défaut saisie en paramètre.
        /// </summary>
        /// <param name="propertyName">Nom de la propriété.</param>
        /// <param name="defaultValue">Valeur par défaut si la propriété est inconnue.</param>
        /// <returns>Retourne la valeur de la propriété.</returns>
        public object GetPropertyValue(string propertyName, object defaultValue) {
            try {
                // Returns the default for a missing property. A null name throws
                // ArgumentNullException, which is caught and also gives the default.
                return ((this.Properties.ContainsKey(propertyName)) ? this.Properties[propertyName].Value : defaultValue);
            }
            catch (ArgumentNullException) {
                return defaultValue;
            }
        }
        #endregion Method
    }
    #endregion IfmElement
}
