using System;
using System.Xml;

namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Définit une description des paramètres de fonction.
    /// </summary>
    public class FunctionParameterDescription
    {
        #region Private Fields

        /// <summary>
        /// Le type retourné.
        /// </summary>
        private string _returnType;

        /// <summary>
        /// Le nom du paramètre.
        /// </summary>
        private string _name; 

        /// <summary>
        /// Le mode d'utilisation du paramètre.
        /// </summary>
        private string _returnKind;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="FunctionParameterDescription"/>.
        /// </summary>
        public FunctionParameterDescription()
        { 
        }

        #endregion

        #region Properties

        /// <summary>
        /// Obtient ou définit le nom du paramètre.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le type retourné par la fonction.
        /// </summary>
        public string ReturnType
        {
            get 
            { 
                return _returnType; 
            }

            set 
            { 
                _returnType = value; 
            }
        }

        /// <summary>
        /// Obtient ou définit le mode d'utilisation du paramètre.
        /// </summary>
        public string ReturnKind
        {
            get 
            { 
                return _returnKind; 
            }
            
            set 
            { 
                _returnKind = value; 
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Charge une description d'un paramètre de fonction à partir d'un noeud XML.
        /// </summary>
        /// <param name="xmlElt">L'élément XML contenant les attributs du paramètre.</param>
        internal virtual void LoadFrom(XmlNode xmlElt)
        {
            // The node must be an element; any other node kind makes this cast throw.
            XmlElement xel = (XmlElement)xmlElt;
            
            // A missing attribute is read as an empty string, so after loading these fields are
            // never null.
            _name = xel.GetAttribute("Name");
            _returnType = xel.GetAttribute("ReturnType");
            _returnKind = xel.GetAttribute("ReturnKind");
        }

        /// <summary>
        /// Ajoute l'élément FunctionParameter dans le document XML.
        /// </summary>
        /// <param name="xmlDoc">Le document XML utilisé pour la modélisation des classes.</param>
        /// <param name="xel">L'élément XML représentant la fonction.</param>
        /// <returns>L'élément XML représentant le paramètre de la fonction.</returns>
        public XmlElement ConvertToXmlDocument(XmlDocument xmlDoc, XmlElement xel)
        {
            XmlElement xelFuncParam = xmlDoc.CreateElement("FunctionParameter");
            // The new element is attached under the given function element before its attributes
            // are set. It is added after any elements already there, which keeps parameter order
            // on save.
            xel.AppendChild(xelFuncParam);

            SavePropertiesToXmlDocument(xmlDoc, xelFuncParam);

            return xelFuncParam;
        }

        /// <summary>
        /// Ajoute les propriétés du paramètre à l'élément XML.
        /// </summary>
        /// <param name="xmlDoc">Le document XML utilisé pour la modélisation des classes.</param>
        /// <param name="xmlElt">L'élément XML représentant le paramètre.</param>
        protected virtual void SavePropertiesToXmlDocument(XmlDocument xmlDoc, XmlElement xmlElt)
        {
            // SetAttribute writes each property into its attribute, one to one, and LoadFrom reads
            // the same three attribute names, so a save followed by a load restores the same
            // values.
            xmlElt.SetAttribute("Name", Name);
            xmlElt.SetAttribute("ReturnType", ReturnType);
            xmlElt.SetAttribute("ReturnKind", ReturnKind);
        }

        /// <summary>
        /// Compare deux descriptions de paramètre de fonction afin de savoir si elles sont égales.
        /// </summary>
        /// <param name="functionParameterDescription">La description avec laquelle comparer la description courante.</param>
        /// <returns>true si les descriptions sont égales.</returns>
        internal bool Compare(FunctionParameterDescription functionParameterDescription)
        {
            // The comparison is ordinal and case-sensitive on all three fields. A null value and
            // an empty string are treated as different.
            return string.Equals(Name, functionParameterDescription.Name, StringComparison.Ordinal) &&
                   string.Equals(ReturnKind, functionParameterDescription.ReturnKind, StringComparison.Ordinal) &&
                   string.Equals(ReturnType, functionParameterDescription.ReturnType, StringComparison.Ordinal);
        }

        #endregion
    }
}
