using System;
using System.Collections.ObjectModel;
using System.Xml;

namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Définit une description de fonction.
    /// </summary>
    public class FunctionDescription
    {
        #region Private Fields

        /// <summary>
        /// La collection de paramètre.
        /// </summary>
        private Collection<FunctionParameterDescription> _functionParameters = new Collection<FunctionParameterDescription>();

        /// <summary>
        /// Les commentaires relatifs à la fonction.
        /// </summary>
        private string _comments;

        /// <summary>
        /// Le nom de la fonction
        /// </summary>
        private string _name;

        /// <summary>
        /// Le type de retour de la fonction.
        /// </summary>
        private string _returnType;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="FunctionDescription"/>.
        /// </summary>
        public FunctionDescription()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Obtient les paramètres de la fonction.
        /// </summary>
        public Collection<FunctionParameterDescription> FunctionParameters
        {
            get
            {
                return _functionParameters;
            }
        }

        /// <summary>
        /// Obtient ou définit les commentaires.
        /// </summary>
        public string Comments
        {
            get
            { 
                return _comments; 
            }

            set
            {
                // Strips the wrapper tags and their line breaks, so a value read back from a
                // documentation block is stored as bare text. A null value throws here, so callers
                // must pass a string, even an empty one.
                _comments = value.Replace("<doc>\r\n", string.Empty);
                _comments = _comments.Replace("</doc>", string.Empty);
                // Trailing line breaks are removed one pair at a time until none remain, for
                // example "a\r\n\r\n" becomes "a". A lone trailing "\r" or "\n" is kept.
                while (_comments.EndsWith("\r\n", StringComparison.OrdinalIgnoreCase))
                {
                    _comments = _comments.Substring(0, _comments.Length - 2);
                }
            }
        }

        /// <summary>
        /// Obtient ou définit le nom de la fonction.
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
        /// Obtient ou définit le type de retour de la fonction.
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

        #endregion

        #region Internal Methods

        /// <summary>
        /// Charge une description de fonction à partir d'un noeud XML.
        /// </summary>
        /// <param name="xmlElt">L'élément XML qui contient les attributs de la fonction.</param>
        internal virtual void LoadFrom(XmlNode xmlElt)
        {
            // The node must be an element; any other node kind makes this cast throw.
            XmlElement xel = (XmlElement)xmlElt;
            
            // GetAttribute returns an empty string, not null, when the attribute is missing, so a
            // loaded description never holds null for these fields.
            _name = xel.GetAttribute("Name");
            _returnType = xel.GetAttribute("ReturnType");

            // When there is no Comments child, the field keeps its current value. Assigning the
            // field directly also skips the tag stripping done by the Comments setter.
            if (xel["Comments"] != null)
            {
                _comments = xel["Comments"].InnerText;
            }

            // Loading replaces the parameters rather than appending, so loading the same node
            // twice gives the same list.
            _functionParameters.Clear();
            for (int i = 0; i < xmlElt.ChildNodes.Count; i++)
            {
                // Only children named exactly "FunctionParameter" become parameters, and they keep
                // document order. Compare depends on that order.
                if (string.Equals(xel.ChildNodes[i].Name, "FunctionParameter", StringComparison.Ordinal))
                {
                    FunctionParameterDescription fp = new FunctionParameterDescription();
                    fp.LoadFrom(xmlElt.ChildNodes[i]);
                    _functionParameters.Add(fp);
                }
            }
        }

        /// <summary>
        /// Ajoute l'élément de description de la fonction dans le document XML.
        /// </summary>
        /// <param name="xmlDoc">Le document XML utilisé pour la modélisation des classes.</param>
        /// <returns>L'élément XML représentant la fonction.</returns>
        public XmlElement ConvertToXmlDocument(XmlDocument xmlDoc)
        {
            XmlElement xel = xmlDoc.CreateElement("Function");
            // The element is attached to the document root before it is filled. The document must
            // therefore already have a root element, or this throws.
            xmlDoc.DocumentElement.AppendChild(xel);
            SavePropertiesToXmlDocument(xmlDoc, xel);
            return xel;
        }

        /// <summary>
        /// Ajoute les propriétés de la fonction à l'élément XML.
        /// </summary>
        /// <param name="xmlDoc">Le document XML utilisé pour la modélisation des classes.</param>
        /// <param name="xmlElt">L'élément XML représenant la fonction.</param>
        protected virtual void SavePropertiesToXmlDocument(XmlDocument xmlDoc, XmlElement xmlElt)
        {
            xmlElt.SetAttribute("Name", Name);
            xmlElt.SetAttribute("ReturnType", ReturnType);

            XmlElement comments = xmlDoc.CreateElement("Comments");
            xmlElt.AppendChild(comments);
            // A Comments element is always written, even when it is empty, so LoadFrom always
            // finds one in XML produced here.
            comments.InnerText = Comments;

            foreach (FunctionParameterDescription functionParameter in FunctionParameters)
            {
                functionParameter.ConvertToXmlDocument(xmlDoc, xmlElt);
            }
        }

        /// <summary>
        /// Compare deux descriptions de fonctions afin de savoir si elles sont égales.
        /// </summary>
        /// <param name="functionDescription">La description avec laquelle comparer la description courante.</param>
        /// <returns>true si les descriptions sont égales.</returns>
        internal bool Compare(FunctionDescription functionDescription)
        {
            // All strings are compared ordinally and case-sensitively. A null and an empty string
            // count as different, so a description that was never loaded can differ from a loaded
            // one that looks the same.
            bool isEqual = string.Equals(Comments, functionDescription.Comments, StringComparison.Ordinal) &&
                   string.Equals(ReturnType, functionDescription.ReturnType, StringComparison.Ordinal) &&
                   string.Equals(Name, functionDescription.Name, StringComparison.Ordinal) &&
                   FunctionParameters.Count == functionDescription.FunctionParameters.Count;

            if (isEqual)
            {
                // Parameters are compared by position, so the same parameters in a different order
                // make the descriptions unequal.
                for (int i = 0; i < FunctionParameters.Count; i++)
                {
                    if (!FunctionParameters[i].Compare(functionDescription.FunctionParameters[i]))
                    {
                        return false;
                    }
                }
            }

            return isEqual;
        }

        #endregion
    }
}
