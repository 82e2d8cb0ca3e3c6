using System;
using System.Xml;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Web.Data.RalsaVio
{
    /// <summary>
    /// Action permettant d'indiquer au poste de travail d'ouvrir le fichier reçu.
    /// </summary>
    public class InfoActionOpenFile
    {
        #region Fields

        /// <summary>
        /// Correspond à la version de xml.
        /// </summary>
        private const string VERSION_SCHEMA_XML = "http://schemas.lanlavik.example/IW/RalsaViosAction/2007/07";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut de la classe <see cref="InfoActionOpenFile"/> .
        /// </summary>
        public InfoActionOpenFile()
    	{
    	}

        #endregion

        #region Méthodes

        /// <summary>
        /// Sauvegarde la structure <see cref="InfoActionOpenFile"/> pour être transformée en XML selon le schéma.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public string SaveAsXml()
        {
            // Produces only the root and an empty Action element; no file name travels, the action
            // itself is the instruction.
            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("RalsaVioAction");
            // The namespace is set as a plain attribute, so it appears as text in the output and
            // is what LoadWithXml in the sibling classes reads back as the schema.
            root.SetAttribute("xmlns:iwea", VERSION_SCHEMA_XML);
            doc.AppendChild(root);

            XmlElement action = doc.CreateElement("Action");

            action.SetAttribute("version", "1.0");
            root.AppendChild(action);

            return root.OuterXml;
        }
        #endregion

    }
}
