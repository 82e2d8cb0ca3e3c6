using System;
using System.IO;
using System.Xml;

namespace Lanlavik.Progiciel.Web.Data.RalsaVio
{
    /// <summary>
    /// Action permettant de prendre en paramètre une URL https://
    /// </summary>
    public class InfoActionUrl
    {
        #region Fields

        /// <summary>
        /// Correspond à la version de xml.
        /// </summary>
        const string VERSION_SCHEMA_XML = "http://schemas.lanlavik.example/IW/RalsaViosAction/2007/07";

        /// <summary>
        /// URL que l'on souhaite ouvrir en https:// celle-ci doit être cliquable par défaut.
        /// </summary>
        private string _url = string.Empty;

        #endregion

        #region Accesseur / Mutateurs

        /// <summary>
        /// Obtient ou définit l'url que l'on souhaite ouvrir.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        public string Url
        {
            get { return this._url; }
            set { this._url = value; }
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut de la classe <see cref="InfoActionUrl"/> .
        /// </summary>
        public InfoActionUrl()
        {
        }

        /// <summary>
        /// Constructeur de la classe <see cref="InfoActionUrl"/> .
        /// </summary>
        /// <param name="url">Lien URL à mettre dans la structure.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
        public InfoActionUrl(string url)
        {
            this._url = url;
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Charger une structure <see cref="InfoActionUrl"/>  en rapport avec ce que l'on lis dans le schéma xml.
        /// </summary>
        /// <param name="fluxXml">flux Xml à charger</param>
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
                    // As in the other readers, the first attribute of the root is treated as the
                    // schema value.
                    xmlSchema = reader.GetAttribute(0);
                    break;
                }
            }
            // re-création du reader enfin d'être sur le premier élément du XML : 
            reader = XmlReader.Create(new StringReader(fluxXml));

            // Version du schéma
            if (string.Equals(xmlSchema, VERSION_SCHEMA_XML, StringComparison.Ordinal)) // Vérification de la version du schéma.
            {
                string currentElementName = "";
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        currentElementName = reader.Name.ToString();
                    }

                    else if (reader.NodeType == XmlNodeType.Text && string.Equals(currentElementName, "Url", StringComparison.Ordinal))
                    {
                        // An Url element with no text leaves the previous value in place.
                        this._url = reader.Value;
                        // Stops at the first Url text, so later Url elements are ignored.
                        break;
                    }
                }
            }
            else
            {
                throw new NotSupportedException("Version du schema non supportée (" + xmlSchema + ")");
            }
        }

        /// <summary>
        /// Sauvegarde la structure <see cref="InfoActionUrl"/> pour être transformée en XML selon le schema.
        /// </summary>
        /// <returns>Le document XML</returns>
        public string SaveAsXml()
        {
            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("RalsaVioAction");
            root.SetAttribute("xmlns:iwea", VERSION_SCHEMA_XML);
            doc.AppendChild(root);

            XmlElement action = doc.CreateElement("Action");
            action.SetAttribute("version", "1.0");
            root.AppendChild(action);

            // URL http://www.google.fr par exemple
            XmlElement urlElement = doc.CreateElement("Url");
            // An empty url still writes an empty Url element.
            urlElement.AppendChild(doc.CreateTextNode(this._url));
            action.AppendChild(urlElement);

            return root.OuterXml;
        }
        #endregion
    }
}
