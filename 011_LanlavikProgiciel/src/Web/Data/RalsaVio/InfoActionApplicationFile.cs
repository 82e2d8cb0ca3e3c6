using System;
using System.IO;
using System.Xml;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Web.Data.RalsaVio
{
    /// <summary>
    /// Action d'attribution d'une application.<br/>
    /// Pour que le message soit envoyé au poste de travail il doit le type précisé anciennement Alias de l'extension du fichier.
    /// </summary>
    public class InfoActionApplicationFile
    {
        #region Fields

        /// <summary>
        /// Correspond à la version de xml avant l'ajout du traitement à activer une seule fois.
        /// </summary>
        private const string VERSION_SCHEMA_XML_1 = "http://schemas.lanlavik.example/IW/RalsaViosAction/2007/07";

        /// <summary>
        /// Correspond à la version de xml avec l'ajout du traitement à activer une seule fois.
        /// </summary>
        private const string VERSION_SCHEMA_XML_2 = "http://schemas.lanlavik.example/IW/RalsaViosAction/2014/05";

        private string _fileType = string.Empty;

        /// <summary>
        /// The default constructor writes the newer schema, so BellaTroTreatmentOnce is emitted unless
        /// the one-argument constructor is used.
        /// </summary>
        private readonly string _versionSchemaToWrite = VERSION_SCHEMA_XML_2;

        #endregion

        #region Accesseurs / Mutateurs

        /// <summary>
        /// Obtient ou définit le type du fichier (Format=.Alias).<br/>
        /// Pour les types : cf annexe II de la documentation RalsaVioAction.
        /// </summary>
        public string FileType
        {
            get { return this._fileType; }
            set { this._fileType = value; }
        }

        /// <summary>
        /// Obtient ou définit l'attribut permettant de savoir si on doit activer une seule fois le traitement.
        /// </summary>
        public bool BellaTroTreatmentOnce { get; set; }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut de la classe <see cref="InfoActionApplicationFile"/> .
        /// </summary>
        public InfoActionApplicationFile()
        {
        }
        /// <summary>
        /// Constructeur de la classe <see cref="InfoActionApplicationFile"/> .
        /// </summary>
        /// <param name="fileType">Type du fichier.</param>
        public InfoActionApplicationFile(string fileType)
        {
            this._fileType = fileType;
            // The single-argument form writes the older schema, which has no BellaTroTreatmentOnce
            // element, so the flag is never written even if set later.
            this._versionSchemaToWrite = VERSION_SCHEMA_XML_1;
        }

        /// <summary>
        /// Constructeur de la classe <see cref="InfoActionApplicationFile"/> . avec le traitement a faire une seule fois à la reception.
        /// </summary>
        /// <param name="fileType">Type du fichier.</param>
        /// <param name="bellaTroTraitementOnce">Défini si nécessaire le traitement </param>
        public InfoActionApplicationFile(string fileType, bool bellaTroTraitementOnce)
        {
            this._fileType = fileType;
            this.BellaTroTreatmentOnce = bellaTroTraitementOnce;
            this._versionSchemaToWrite = VERSION_SCHEMA_XML_2;
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Charge un contenu XML RalsaViosAction. 
        /// </summary>
        /// <param name="fluxXml">le XML à charger en entrée</param>
        public void LoadWithXml(string fluxXml)
        {
            XmlReader reader;

            reader = XmlReader.Create(new StringReader(fluxXml));

            // récupération du schéma : 
            string xmlSchema = "";
            while (reader.Read())
            {

                if (reader.NodeType == XmlNodeType.Element && string.Equals(reader.Name.ToString(), "RalsaVioAction", StringComparison.Ordinal))
                {
                    // Takes the first attribute of the root, whatever its name, as the schema; a
                    // root with no attribute makes GetAttribute throw.
                    xmlSchema = reader.GetAttribute(0);
                    break;
                }
            }
            // re-création du reader enfin d'être sur le premier elément du XML : 
            reader = XmlReader.Create(new StringReader(fluxXml));

            // Only the two known schema strings are accepted; any other value, including an empty
            // one when no root was found, throws NotSupportedException.
            if (string.Equals(xmlSchema, VERSION_SCHEMA_XML_1, StringComparison.Ordinal) || string.Equals(xmlSchema, VERSION_SCHEMA_XML_2, StringComparison.Ordinal)) // Vérification de la version du shema.
            {
                string currentElementName = "";
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        currentElementName = reader.Name.ToString();
                    }

                    else if (reader.NodeType == XmlNodeType.Text &&
                               string.Equals(currentElementName, "FileType", StringComparison.Ordinal))
                    {
                        // Text inside any later element keeps the last element name, so the last
                        // FileType text read wins.
                        this._fileType = reader.Value;
                    }
                    else if (reader.NodeType == XmlNodeType.Text
                          && string.Equals(currentElementName, "BellaTroTreatmentOnce", StringComparison.Ordinal))
                    {
                        // Only the exact text "True" sets the flag; "true" in lower case reads as
                        // false.
                        this.BellaTroTreatmentOnce = string.Equals(reader.Value, bool.TrueString, StringComparison.Ordinal);
                    }
                    
                }
            }
            else
            {
                throw new NotSupportedException("Version du schema non supportée (" + xmlSchema + ")");
            }
        }

        /// <summary>
        /// Sauvegarde la structure <see cref="InfoActionApplicationFile"/> pour être transformée en XML selon le schéma.
        /// </summary>
        /// <returns></returns>
        public string SaveAsXml()
        {
            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("RalsaVioAction");
            root.SetAttribute("xmlns:iwea", this._versionSchemaToWrite);
            doc.AppendChild(root);

            XmlElement action = doc.CreateElement("Action");
            action.SetAttribute("version", "1.0");
            root.AppendChild(action);

            // Type fichier
            XmlElement fileType = doc.CreateElement("FileType");
            fileType.AppendChild(doc.CreateTextNode(this._fileType));
            action.AppendChild(fileType);

            // The BellaTroTreatmentOnce element is written only for the newer schema, keeping older
            // documents valid for readers of that schema.
            if(string.Equals(this._versionSchemaToWrite , VERSION_SCHEMA_XML_2, StringComparison.Ordinal))
            {
                // Ajout du traitement à faire une seule fois.
                XmlElement BellaTroTraitementOnce = doc.CreateElement("BellaTroTreatmentOnce");
                // bool.ToString gives "True" or "False", which matches the ordinal comparison in
                // LoadWithXml.
                BellaTroTraitementOnce.AppendChild(doc.CreateTextNode(BellaTroTreatmentOnce.ToString()));
                action.AppendChild(BellaTroTraitementOnce);
            }

            return root.OuterXml;
        }
        #endregion
    }
}
