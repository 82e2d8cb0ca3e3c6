namespace Lanlavik.ComponentModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Implementation contenant les informations et la description d'une classe
    /// </summary>
    public class ClassDescription : Object
    {
        #region Fields
        private Collection<FunctionDescription> _functions = new Collection<FunctionDescription>();

        private String _comments;

        private Boolean _isValid;

        private String _fullName;

        private String _assemblyName;

        private String _nameSpace;
        #endregion

        #region Constructor
        /// <summary>
        /// Class constructor.  Initializes default values.
        /// </summary>
        public ClassDescription()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Retourne une collection contenant la liste des fonctions associées
        /// </summary>
        public Collection<FunctionDescription> Functions
        {
            get
            {
                return _functions;
            }
        }

        /// <summary>
        /// Les commentaires associés à cet objet
        /// </summary>
        public String Comments
        {
            get
            {
                return _comments;
            }

            protected set
            {
                // Strips the wrapping doc tags and any trailing line breaks; a null value throws
                // here.
                _comments = value.Replace("<doc>\r\n", "");
                _comments = _comments.Replace("</doc>", "");
                // Removes every trailing CRLF pair, so "text\r\n\r\n" becomes "text".
                while (_comments.EndsWith("\r\n", StringComparison.OrdinalIgnoreCase))
                {
                    _comments = _comments.Substring(0, _comments.Length - 2);
                }
            } 
        }

        /// <summary>
        /// Retourne <see langword="true"/> si la description semble correcte, sinon <see langword="false"/>
        /// </summary>
        public Boolean IsValid
        {
            get
            {
                return _isValid;
            }
        }

        /// <summary>
        /// Nom complet du type avec espace de nom (Attention ne doit surtout pas être utilisé pour instancier l'objet)
        /// </summary>
        public String FullName
        {
            get
            {
                return _fullName;
            }           
            protected set
            {
                _fullName = value;
            }
        }

        /// <summary>
        /// Retourne le nom du type
        /// </summary>
        public String TypeName
        {
            get
            {
                // Takes the text after the last dot; a name without a dot is returned whole.
                return FullName.Substring(FullName.LastIndexOf(".", StringComparison.OrdinalIgnoreCase)+1);
            }
        }

        /// <summary>
        /// Retourne le nom de l'assembly contenant la description
        /// </summary>
        public String AssemblyName
        {
            get
            {
                return _assemblyName;
            }

            protected set
            {
                _assemblyName = value;
            }
        }

        /// <summary>
        /// Espace de nom associé à la classe
        /// </summary>
        public string NameSpace
        {
            get 
            { 
                return _nameSpace; 
            }

            set
            {
                _nameSpace = value;
            }
        }

        /// <summary>
        /// Retourne le dernier espace de nom
        /// </summary>
        public String LastNameSpace
        {
            get
            {
                // A namespace without a dot is its own last segment; "A.B.C" gives "C".
                if (NameSpace.LastIndexOf('.') == -1)
                {
                    return NameSpace;
                }
                else
                {
                    return NameSpace.Substring(NameSpace.LastIndexOf('.')+1);
                }
            }
        }

        /// <summary>
        /// Retourne les dans l'espace de nom
        /// </summary>
        public String FirstNameSpaces
        {
            get
            {
                // For "A.B.C" this returns "A.B"; a single-segment namespace gives an empty
                // string.
                if (NameSpace.LastIndexOf('.') == -1)
                {
                    return "";
                }
                else
                {
                    return NameSpace.Substring(0, NameSpace.LastIndexOf('.'));
                }
            }
        }

		#endregion	
		
		#region Methods    
		/// <summary>
        /// Converti la description sous forme de tableau d'octets
        /// </summary>
        public byte[] ToBytes()
        {
            return Encoding.UTF8.GetBytes(ConvertToXmlDocument().InnerXml);
        }

        /// <summary>
        /// Instancie une description d'objet à partir d'un fichier xml (généré par la classe elle-même).
        /// </summary>
        /// <param name="fileName"></param>
        public ClassDescription(String fileName)
        {
            // A missing file leaves the description empty and IsValid false instead of throwing.
            LoadFromFile(fileName);
        }

        /// <summary>
        /// Prépare à partir d'une ressource icluse dans l'assembly donné.
        /// </summary>
        /// <param name="resName">Le nom de la ressource</param>
        /// <param name="resAssembly">La référence de l'assembly contenant la ressource</param>
        public void LoadFromRes(String resName, System.Reflection.Assembly resAssembly)
        {
           System.IO.Stream stream = resAssembly.GetManifestResourceStream(resName);
           LoadFromStream(stream);
        }
 
        /// <summary>
        /// Instancie une description d'objet à partir d'un Stream.
        /// </summary>
        /// <param name="stream">Le stream contenant la description de l'object</param>
        public void LoadFromStream(Stream stream)
        {
            // IsValid becomes true only after the whole document has loaded; malformed XML is
            // swallowed and leaves it false.
            _isValid = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(stream);
                LoadFrom(doc);
                _isValid = true;
            }
            catch (XmlException)
            {
            }
        }

        /// <summary>
        /// Instancie une description d'objet à partir d'un fichier xml (généré par la classe elle-même).
        /// </summary>
        /// <param name="fileName">Nom du fichier à importer.</param>
        public void LoadFromFile(String fileName)
        {
            if (System.IO.File.Exists(fileName) == true)
            {
                using (System.IO.Stream stream = System.IO.File.Open(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    LoadFromStream(stream);
                }
            }
        }

        /// <summary>
        /// Charge les données d'une description à partir d'un document XML.
        /// </summary>
        /// <param name="xmlDoc">Document XML contenant les descriptions.</param>
        protected virtual void LoadFrom(XmlDocument xmlDoc)
        {
            // Fields are set directly, so the Comments setter's tag stripping is not applied to
            // loaded text.
            _fullName = xmlDoc.DocumentElement.GetAttribute("Type");
            _assemblyName = xmlDoc.DocumentElement.GetAttribute("AssemblyName");
            _nameSpace = xmlDoc.DocumentElement.GetAttribute("Namespace");

            if (xmlDoc.DocumentElement["Comments"] != null)
                _comments = xmlDoc.DocumentElement["Comments"].InnerText;

            // Existing functions are cleared first so reloading does not append duplicates.
            _functions.Clear();
            for (Int32 i = 0; i < xmlDoc.DocumentElement.ChildNodes.Count; i++)
            {
                // Only direct children named exactly "Function" are read, in document order.
                if (String.Equals(xmlDoc.DocumentElement.ChildNodes[i].Name, "Function", StringComparison.Ordinal))
                {
                    FunctionDescription f = new FunctionDescription();
                    f.LoadFrom(xmlDoc.DocumentElement.ChildNodes[i]);
                    _functions.Add(f);
                }
            }
        }

        /// <summary>
        /// Convertit la description en xml
        /// </summary>
        public XmlDocument ConvertToXmlDocument()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<?xml version=\"1.0\"?><Description/>");
            SavePropertiesToXmlDocument(doc);
            return doc;
        }

        /// <summary>
        /// Compare avec une instance la version actuelle pour savoir si elle doit être modifiée
        /// </summary>
        /// <param name="classDescription"></param>
        /// <returns></returns>
        public virtual Boolean Compare(ClassDescription classDescription)
        {
            // Functions are compared by position, so the same functions in another order count as
            // different.
            Boolean bComparisonResult = (String.Equals(classDescription.AssemblyName, AssemblyName, StringComparison.Ordinal) &&
                    String.Equals(classDescription.Comments, Comments, StringComparison.Ordinal) &&
                    String.Equals(classDescription.FullName, FullName, StringComparison.Ordinal) &&
                    String.Equals(classDescription.NameSpace, NameSpace, StringComparison.Ordinal) &&
                    classDescription.Functions.Count == Functions.Count);
            if (bComparisonResult == true)
            {
                for (Int32 i = 0; i < classDescription.Functions.Count; i++)
                {
                    if (classDescription.Functions[i].Compare(Functions[i]) == false)
                        return false;
                }
            }
            return bComparisonResult;
        }

        /// <summary>
        /// Enregistre les paramètres de la description vers une instance du document xml
        /// </summary>
        /// <param name="xmlDoc"></param>
        protected virtual void SavePropertiesToXmlDocument(XmlDocument xmlDoc)
        {
            // Attribute and element names here must match those read in LoadFrom for a saved
            // description to load again.
            xmlDoc.DocumentElement.SetAttribute("Type", FullName);
            xmlDoc.DocumentElement.SetAttribute("AssemblyName", AssemblyName);
            xmlDoc.DocumentElement.SetAttribute("Namespace", NameSpace);
            
            XmlElement commentElement = xmlDoc.CreateElement("Comments");
            xmlDoc.DocumentElement.AppendChild(commentElement);
            commentElement.InnerText = Comments;

            foreach (FunctionDescription function in Functions)
            {
                function.ConvertToXmlDocument(xmlDoc);
            }
        }  
        #endregion  

	}
}
